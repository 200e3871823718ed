/*
 * Runs the installation and mirrors its progress into bindable percent and message values. On
 * success it routes to the done page. On failure it first copies the error kind and message into
 * the shared context and then shows the error page. The constructor starts nothing, so the caller
 * must invoke RunAsync.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using DrasaVan.Installer.Localization;
using DrasaVan.Installer.Models;
using DrasaVan.Installer.Services;

namespace DrasaVan.Installer.ViewModels.Pages;

public sealed partial class InstallProgressPageViewModel : PageViewModelBase
{
    private readonly INavigationService _nav;
    private readonly IInstallationService _installation;
    private readonly InstallationContext _context;

    [ObservableProperty] private int _percent;
    /// <summary>
    /// Shown until the first progress report arrives.
    /// </summary>
    [ObservableProperty] private string _message = Loc.S("Progress_Starting");

    public InstallProgressPageViewModel(INavigationService nav, IInstallationService installation, InstallationContext context)
    {
        _nav = nav;
        _installation = installation;
        _context = context;
    }

    public override string Title => Loc.S("Progress_Title");

    public async Task RunAsync()
    {
        // Progress<T> captures the synchronization context at construction, so when RunAsync
        // starts on the UI thread these property updates are posted back to that thread.
        var progress = new Progress<InstallationProgress>(p =>
        {
            Percent = p.Percent;
            Message = p.Message;
        });

        // No cancellation token is passed, so once started the install cannot be cancelled from
        // this page.
        var result = await _installation.InstallAsync(_context, progress, CancellationToken.None);
        if (result.Success)
        {
            _nav.NavigateTo<DonePageViewModel>();
        }
        else
        {
            // These are stored before navigating so that the error page can read them from the
            // context.
            _context.LastErrorKind = result.ErrorKind;
            _context.LastErrorMessage = result.ErrorMessage;
            _nav.NavigateTo<ErrorPageViewModel>();
        }
    }
}
