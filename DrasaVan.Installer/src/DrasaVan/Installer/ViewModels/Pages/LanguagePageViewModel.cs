/*
 * Lets the user pick the interface language. Each change is applied at once to the localization
 * provider and recorded in the shared context. Next routes to the maintenance page when an
 * existing manifest was found, and to the welcome page otherwise.
 */
using System.Collections.Generic;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrasaVan.Installer.Localization;
using DrasaVan.Installer.Models;
using DrasaVan.Installer.Services;

namespace DrasaVan.Installer.ViewModels.Pages;

public sealed partial class LanguagePageViewModel : PageViewModelBase
{
    private readonly INavigationService _nav;
    private readonly InstallationContext _context;

    /// <summary>
    /// The constructor assigns the field directly, which bypasses the generated setter, so the
    /// change handler does not fire for the initial value.
    /// </summary>
    [ObservableProperty] private LanguageInfo _selectedLanguage;

    public LanguagePageViewModel(INavigationService nav, InstallationContext context)
    {
        _nav = nav;
        _context = context;
        _selectedLanguage = LocalizationProvider.Instance.CurrentLanguage;
    }

    public override string Title => Loc.S("Language_Title");
    public override string Subtitle => Loc.S("Language_Subtitle");

    public IReadOnlyList<LanguageInfo> Languages => SupportedLanguages.All;

    [RelayCommand]
    private void Next()
    {
        // With a manifest present, the flow offers repair, update or removal instead of a fresh
        // install.
        if (_context.ExistingManifest is not null)
            _nav.NavigateTo<MaintenancePageViewModel>();
        else
            _nav.NavigateTo<WelcomePageViewModel>();
    }

    /// <summary>
    /// This runs after each change made through the generated SelectedLanguage setter.
    /// </summary>
    partial void OnSelectedLanguageChanged(LanguageInfo value)
    {
        LocalizationProvider.Instance.SetLanguage(value.Code);
        _context.Language = value.Code;
    }
}
