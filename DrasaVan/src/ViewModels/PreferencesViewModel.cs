/*
 * Builds the preferences window's state from the settings store, the theme and language services
 * and the account list. Theme and language choices are pushed to their services as soon as the
 * bound property changes. The From rule rows and the update server address stay in memory until
 * Save hands them to the store's Update. Each service may be null; the matching change is then
 * skipped, and the settings start from a new AppSettings.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrasaVan.Localization;
using DrasaVan.Services;

namespace DrasaVan.ViewModels;

/// <summary>
/// The preferences window: theme and language take effect at once (the main window follows
/// ThemeChanged, Strings the UI culture); From rules and the update server address are saved with
/// Save. The templates open in the template manager.
/// </summary>
public sealed partial class PreferencesViewModel : ObservableObject
{
    private readonly IAppSettingsStore? _settings;
    private readonly IThemeService? _theme;
    private readonly ILanguageService? _language;

    public PreferencesViewModel(IAppSettingsStore? settings, IThemeService? theme, ILanguageService? language,
        List<AccountViewModel> accounts, ITemplateStore? templates)
    {
        _settings = settings;
        _theme = theme;
        _language = language;
        Accounts = accounts;
        TemplateManager = templates is null ? null : new TemplateManagerViewModel(templates);
        ThemeOptions = [new(AppTheme.Light, Strings.Menu_View_Theme_Light), new(AppTheme.Dark, Strings.Menu_View_Theme_Dark)];
        LanguageOptions = [new(AppLanguage.English, "English"), new(AppLanguage.Japanese, Strings.Menu_View_Language_Japanese)];
        KeyKindOptions = [new(FromRuleKeyKind.Address, "Address"), new(FromRuleKeyKind.Domain, "Domain")];
        // If the service is null or its current value matches no option, the first option (Light,
        // English) is used. Assigning the backing fields instead of the properties keeps the
        // change handlers from running, so opening the window does not set the theme or language.
        _selectedTheme = ThemeOptions.FirstOrDefault(o => o.Value == theme?.CurrentTheme) ?? ThemeOptions[0];
        _selectedLanguage = LanguageOptions.FirstOrDefault(o => o.Value == language?.CurrentLanguage) ?? LanguageOptions[0];
        var saved = _settings?.Load() ?? new AppSettings();
        _updateFeedUrl = saved.UpdateFeedUrl;
        foreach (var rule in saved.FromRules)
        {
            // A saved rule whose account id matches no account gets a null Account, and Save drops
            // that row unless the user picks an account.
            FromRules.Add(new FromRuleRowViewModel
            {
                KeyKind = rule.KeyKind,
                Key = rule.Key,
                Account = accounts.FirstOrDefault(a => a.Account.Id == rule.AccountId),
            });
        }
    }

    public IReadOnlyList<ThemeOption> ThemeOptions { get; }
    public IReadOnlyList<LanguageOption> LanguageOptions { get; }
    public IReadOnlyList<FromRuleKeyKindOption> KeyKindOptions { get; }
    public List<AccountViewModel> Accounts { get; }
    public ObservableCollection<FromRuleRowViewModel> FromRules { get; } = [];
    public TemplateManagerViewModel? TemplateManager { get; }

    [ObservableProperty] private ThemeOption _selectedTheme;
    [ObservableProperty] private LanguageOption _selectedLanguage;
    [ObservableProperty] private string _updateFeedUrl;
    [ObservableProperty] private string _statusText = string.Empty;

    partial void OnSelectedThemeChanged(ThemeOption value)
    {
        if (_theme is not null) _theme.CurrentTheme = value.Value;
    }

    partial void OnSelectedLanguageChanged(LanguageOption value)
    {
        // Returning when the language is already current keeps a no-op selection from showing the
        // language-changed status.
        if (_language is null || _language.CurrentLanguage == value.Value) return;
        _language.CurrentLanguage = value.Value;
        StatusText = Strings.Status_LanguageChanged;
    }

    [RelayCommand]
    private void AddFromRule() => FromRules.Add(new FromRuleRowViewModel { Account = Accounts.FirstOrDefault() });

    [RelayCommand]
    private void RemoveFromRule(FromRuleRowViewModel? row)
    {
        if (row is not null) FromRules.Remove(row);
    }

    /// <summary>Saves the From rules that name a key and an account, and the update server address.</summary>
    [RelayCommand]
    private void Save()
    {
        // With no settings store nothing is written, and the edits stay only in this view model.
        _settings?.Update(s =>
        {
            s.UpdateFeedUrl = UpdateFeedUrl.Trim();
            // Rows with a blank key or no account are left out, and the kept keys are trimmed, so
            // " example.org " is saved as "example.org".
            s.FromRules = FromRules
                .Where(r => !string.IsNullOrWhiteSpace(r.Key) && r.Account is not null)
                .Select(r => new FromRule(r.KeyKind, r.Key.Trim(), r.Account!.Account.Id))
                .ToList();
        });
    }
}
