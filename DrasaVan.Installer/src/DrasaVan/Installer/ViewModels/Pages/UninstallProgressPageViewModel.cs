using CommunityToolkit.Mvvm.ComponentModel;
using DrasaVan.Installer.Localization;
using DrasaVan.Installer.Models;
using DrasaVan.Installer.Services;

namespace DrasaVan.Installer.ViewModels.Pages;

/// <summary>
/// Uninstall execution page: determinate progress during the
/// <see cref="IUninstallationService"/> sequence, then navigation onward.
/// </summary>
public sealed partial class UninstallProgressPageViewModel : PageViewModelBase
{
    private readonly INavigationService _nav;
    private readonly IUninstallationService _uninstall;
    private readonly InstallationContext _context;

    [ObservableProperty] private int _percent;
    /// <summary>
    /// Shown until the service sends its first progress report.
    /// </summary>
    [ObservableProperty] private string _message = Loc.S("Progress_Starting");

    /// <summary>Data folders the service could not remove — shown on the done page.</summary>
    public IReadOnlyList<string> LeftBehind { get; private set; } = [];

    public UninstallProgressPageViewModel(INavigationService nav, IUninstallationService uninstall,
        InstallationContext context)
    {
        _nav = nav;
        _uninstall = uninstall;
        _context = context;
    }

    public override string Title => Loc.S("UninstallProgress_Title");

    /// <summary>Called by the view after it finishes loading.</summary>
    public async Task RunAsync()
    {
        // Progress<T> posts each report back to the context it was created on, so creating it here
        // on the UI thread lets the handler set bound properties directly.
        var progress = new Progress<InstallationProgress>(p => { Percent = p.Percent; Message = p.Message; });
        // The run cannot be cancelled from this page; the user-data choice made earlier in the
        // wizard is read from the shared context at this point and inverted, as the service takes "keep".
        var result = await _uninstall.UninstallAsync(!_context.RemoveUserDataOnUninstall, progress, CancellationToken.None);

        if (result.Success)
        {
            // A null list from the service is normalised to empty so the done page can enumerate
            // it without a null check.
            _context.UninstallLeftBehind = result.LeftBehind ?? [];
            LeftBehind = _context.UninstallLeftBehind;
            _nav.NavigateTo<UninstallDonePageViewModel>();
        }
        else
        {
            // Every failure is reported as FileInUse, whatever the service's actual cause was;
            // only the message text comes from the result.
            _context.LastErrorKind = ErrorKind.FileInUse;
            _context.LastErrorMessage = result.ErrorMessage;
            _nav.NavigateTo<ErrorPageViewModel>();
        }
    }
}
