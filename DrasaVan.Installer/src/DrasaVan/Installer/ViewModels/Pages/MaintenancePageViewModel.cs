/*
 * Summarises an existing install from its manifest and offers repair or update, removal, or a
 * language change. Comparing the installer version with the installed one selects the proceed
 * label, an optional downgrade warning and the maintenance mode. Proceeding skips the license page
 * when the install was a trial or the stored token still validates.
 */
using CommunityToolkit.Mvvm.Input;
using DrasaVan.Installer.Localization;
using DrasaVan.Installer.Models;
using DrasaVan.Installer.Services;

namespace DrasaVan.Installer.ViewModels.Pages;

public sealed partial class MaintenancePageViewModel : PageViewModelBase
{
    private readonly INavigationService _nav;
    private readonly InstallationContext _context;
    private readonly InstallationManifest? _manifest;
    /// <summary>
    /// Computed once at construction, so a stored license that changes afterwards is not reflected
    /// here.
    /// </summary>
    private readonly bool _canProceedWithoutAsking;

    public MaintenancePageViewModel(
        INavigationService nav,
        InstallationContext context,
        ILicenseService license)
    {
        _nav = nav;
        _context = context;
        _manifest = context.ExistingManifest;

        var storedToken = license.ReadInstalledToken();
        // The comparison with true treats a null manifest as not a trial.
        _canProceedWithoutAsking = _manifest?.IsTrial == true
            || (storedToken is not null && license.Validate(storedToken).Success);
    }

    public override string Title => Loc.S("Maintenance_Title");
    public override string Subtitle => Loc.S("Maintenance_Subtitle");

    public string InstalledSummary => _manifest is not null
        ? Loc.F("Maintenance_Installed", _manifest.Version, _manifest.InstalledAtUtc.ToLocalTime().ToString("yyyy-MM-dd"), _manifest.InstallRoot)
        : Loc.S("Uninstall_NotInstalled");

    /// <summary>
    /// Re-evaluated on every read; a missing manifest passes a null version to the comparison.
    /// </summary>
    private VersionRelation Relation => InstallerVersion.CompareWithInstalled(_manifest?.Version);

    /// <summary>
    /// Every relation other than Newer, including Older, is labelled and run as a repair, so a
    /// downgrade proceeds as a repair with the warning shown.
    /// </summary>
    public string ProceedLabel => Relation != VersionRelation.Newer
        ? Loc.S("Maintenance_Repair")
        : Loc.F("Maintenance_Update", InstallerVersion.Current);

    public string? Warning => Relation == VersionRelation.Older
        ? Loc.F("Maintenance_Downgrade", InstallerVersion.Current, _manifest?.Version)
        : null;

    [RelayCommand]
    private void Proceed()
    {
        _context.MaintenanceMode = Relation != VersionRelation.Newer
            ? MaintenanceMode.Repair
            : MaintenanceMode.Update;

        // Otherwise the license page comes first, and it leads through the install path page
        // before installing.
        if (_canProceedWithoutAsking)
            _nav.NavigateTo<InstallProgressPageViewModel>();
        else
            _nav.NavigateTo<LicenseKeyPageViewModel>();
    }

    [RelayCommand]
    private void Remove() => _nav.NavigateTo<UninstallConfirmationPageViewModel>();

    [RelayCommand]
    private void ChangeLanguage() => _nav.NavigateTo<LanguagePageViewModel>();
}
