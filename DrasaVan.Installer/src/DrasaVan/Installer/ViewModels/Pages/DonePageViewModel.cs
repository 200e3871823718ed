/*
 * View model for the finished-install page: it picks a trial or licensed message, and on Finish
 * optionally starts the installed app before closing the installer.
 */
using System.Diagnostics;
using System.IO;
using System.Windows;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrasaVan.Installer.Localization;
using DrasaVan.Installer.Models;
using DrasaVan.Installer.Services;

namespace DrasaVan.Installer.ViewModels.Pages;

public sealed partial class DonePageViewModel : PageViewModelBase
{
    private readonly InstallationContext _context;
    private readonly IPathService _paths;
    private readonly int? _trialDaysLeft;

    public DonePageViewModel(InstallationContext context, IPathService paths)
    {
        _context = context;
        _paths = paths;
        // Computed once at construction and rounded up: expiry 2.1 days away gives 3, 0.5 days
        // away gives 1, already 0.5 days past gives 0.
        if (context.IsTrial && context.TrialExpiresAtUtc is { } expires)
            _trialDaysLeft = (int)Math.Ceiling((expires - DateTime.UtcNow).TotalDays);
    }

    public override string Title => Loc.S("Done_Title");

    /// <summary>
    /// The trial wording appears only when a day count exists, meaning a trial with a known expiry;
    /// a trial with no expiry date gets the licensed text.
    /// </summary>
    public string Body => _trialDaysLeft is { } days
        ? Loc.F("Done_BodyTrial", days)
        : Loc.S("Done_BodyLicensed");

    [ObservableProperty] private bool _launchOnClose = true;

    [RelayCommand]
    private void Finish()
    {
        if (LaunchOnClose)
        {
            var exe = _paths.AppExePath(_context.InstallRoot);
            try
            {
                // A missing executable is skipped silently; shell execute launches it as a
                // separate process not tied to the installer.
                if (File.Exists(exe))
                    Process.Start(new ProcessStartInfo(exe) { UseShellExecute = true });
            }
            catch
            {
                // 起動に失敗してもインストール自体は成功しているので黙っている
            }
        }

        // Shutdown without a code, so the installer exits with 0 even if the launch failed.
        Application.Current?.Shutdown();
    }
}
