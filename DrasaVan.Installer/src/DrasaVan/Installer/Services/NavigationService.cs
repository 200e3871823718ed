using Microsoft.Extensions.DependencyInjection;
using DrasaVan.Installer.ViewModels;

namespace DrasaVan.Installer.Services;

/// <summary>
/// Shows a page by setting the shell's <see cref="InstallerShellViewModel.CurrentPage"/>. Each visit
/// gets a fresh view model from the container; the page left is disposed, and its type is kept
/// for <see cref="GoBack"/>.
/// </summary>
public sealed class NavigationService : INavigationService
{
    private readonly IServiceProvider _services;
    private readonly InstallerShellViewModel _shell;
    private readonly Stack<Type> _history = new();

    public NavigationService(IServiceProvider services, InstallerShellViewModel shell)
    {
        _services = services;
        _shell = shell;
    }

    public bool CanGoBack => _history.Count > 0;

    public void NavigateTo<TViewModel>() where TViewModel : PageViewModelBase
    {
        if (_shell.CurrentPage is { } current)
            _history.Push(current.GetType());
        Show(_services.GetRequiredService<TViewModel>());
    }

    public void GoBack()
    {
        if (_history.Count == 0)
            return;
        Show((PageViewModelBase)_services.GetRequiredService(_history.Pop()));
    }

    private void Show(PageViewModelBase page)
    {
        PageViewModelBase? left = _shell.CurrentPage;
        _shell.CurrentPage = page;
        left?.Dispose();
    }
}
