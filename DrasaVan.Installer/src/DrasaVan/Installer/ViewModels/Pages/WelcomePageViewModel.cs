/*
 * First wizard page: it shows the localised title, a subtitle that includes the installer version,
 * and body text. Its commands move forward to the licence-key page or back through the navigation
 * service.
 */
using System.Windows;
using CommunityToolkit.Mvvm.Input;
using DrasaVan.Installer.Localization;
using DrasaVan.Installer.Services;

namespace DrasaVan.Installer.ViewModels.Pages;

/// <summary>The welcome page.</summary>
public sealed partial class WelcomePageViewModel : PageViewModelBase
{
    private readonly INavigationService _nav;

    public WelcomePageViewModel(INavigationService nav) => _nav = nav;

    public override string Title => Loc.S("Welcome_Title");
    /// <summary>
    /// The current installer version is formatted into the localised subtitle string.
    /// </summary>
    public override string Subtitle => Loc.F("Welcome_Subtitle", InstallerVersion.Current);
    public string Body => Loc.S("Welcome_Body");

    [RelayCommand]
    private void Next() => _nav.NavigateTo<LicenseKeyPageViewModel>();

    [RelayCommand]
    private void Back() => _nav.GoBack();
}
