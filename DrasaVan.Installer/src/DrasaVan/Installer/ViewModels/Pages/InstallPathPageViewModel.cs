/*
 * Lets the user choose the install folder. The field is prefilled from the InstallationContext or,
 * failing that, from the path service's default. Next writes the trimmed choice back to the
 * context and moves on to the progress page, which passes that context to the installer.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrasaVan.Installer.Localization;
using DrasaVan.Installer.Models;
using DrasaVan.Installer.Services;

namespace DrasaVan.Installer.ViewModels.Pages;

public sealed partial class InstallPathPageViewModel : PageViewModelBase
{
    private readonly INavigationService _nav;
    private readonly InstallationContext _context;
    private readonly IPathService _paths;

    [ObservableProperty] private string _installRoot = string.Empty;

    public InstallPathPageViewModel(INavigationService nav, InstallationContext context, IPathService paths)
    {
        _nav = nav;
        _context = context;
        _paths = paths;
        // A blank or whitespace-only saved root falls back to the default, so coming back to this
        // page keeps an earlier entry.
        InstallRoot = string.IsNullOrWhiteSpace(context.InstallRoot) ? paths.DefaultInstallRoot : context.InstallRoot;
    }

    public override string Title => Loc.S("Path_Title");
    public override string Subtitle => Loc.S("Path_Subtitle");
    public string DataNote => Loc.F("Path_DataNote", _paths.DataRoot);

    [RelayCommand]
    private void Next()
    {
        // Trimming removes stray spaces. An empty entry is stored as empty and is not replaced by
        // the default.
        _context.InstallRoot = InstallRoot.Trim();
        _nav.NavigateTo<InstallProgressPageViewModel>();
    }

    [RelayCommand]
    private void Back() => _nav.GoBack();
}
