/*
 * Holds two pages of the uninstall flow. The confirmation page reads the manifest to show where
 * the product is installed and where user data lives. It then records the uninstall mode and the
 * keep-or-remove-data choice in the shared context and moves to the progress page. The done page
 * reads that choice, the data folder and the list of items left behind to build its closing text.
 * Cancelling or closing shuts down the WPF application.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrasaVan.Installer.Localization;
using DrasaVan.Installer.Models;
using DrasaVan.Installer.Services;

namespace DrasaVan.Installer.ViewModels.Pages;

public sealed partial class UninstallConfirmationPageViewModel : PageViewModelBase
{
    private readonly INavigationService _nav;
    private readonly IPathService _paths;
    private readonly InstallationContext _context;
    private readonly InstallationManifest? _manifest;

    [ObservableProperty] private bool _removeUserData;

    public UninstallConfirmationPageViewModel(
        INavigationService nav,
        IPathService paths,
        IUninstallationService uninstall,
        InstallationContext context)
    {
        _nav = nav;
        _paths = paths;
        _context = context;
        // Read once here. A null manifest switches the summary to the not-installed text.
        _manifest = uninstall.ReadManifest();
    }

    public override string Title => Loc.S("Uninstall_Title");
    public override string Subtitle => Loc.S("Uninstall_Subtitle");

    public string InstalledAt => _manifest is not null
        ? Loc.F("Uninstall_InstalledAt", _manifest.InstalledAtUtc.ToLocalTime().ToString("yyyy-MM-dd"), _manifest.InstallRoot)
        : Loc.S("Uninstall_NotInstalled");

    public string DataNote => Loc.F("Uninstall_DataNote", _paths.DataRoot);

    [RelayCommand]
    private void Remove()
    {
        _context.MaintenanceMode = MaintenanceMode.Uninstall;
        // Copied into the context so that the progress and done pages see the checkbox value.
        _context.RemoveUserDataOnUninstall = RemoveUserData;
        _nav.NavigateTo<UninstallProgressPageViewModel>();
    }

    [RelayCommand]
    private void Cancel() => global::System.Windows.Application.Current?.Shutdown();
}

public sealed partial class UninstallDonePageViewModel : PageViewModelBase
{
    private readonly bool _userDataRemoved;
    private readonly string _dataRoot;

    public UninstallDonePageViewModel(InstallationContext context, IPathService paths)
    {
        // Captured at construction, so the page reflects the context as it stood when the page was
        // created.
        _userDataRemoved = context.RemoveUserDataOnUninstall;
        _dataRoot = paths.DataRoot;
        LeftBehind = context.UninstallLeftBehind;
    }

    public override string Title => Loc.S("UninstallDone_Title");

    public string Body => _userDataRemoved
        ? Loc.S("UninstallDone_BodyDataRemoved")
        : Loc.F("UninstallDone_BodyDataKept", _dataRoot);

    public global::System.Collections.Generic.IReadOnlyList<string> LeftBehind { get; }

    /// <summary>
    /// The extra note appears only when at least one item was left behind.
    /// </summary>
    public string? LeftBehindNote => LeftBehind.Count > 0
        ? Loc.S("UninstallDone_LeftBehindNote")
        : null;

    [RelayCommand]
    private void Close() => global::System.Windows.Application.Current?.Shutdown();
}
