/*
 * A singleton that serves strings from the embedded Strings resources and switches the process UI
 * and formatting cultures. Lookups read CultureInfo.CurrentUICulture, so SetLanguage updates the
 * cultures before raising change notifications, which make bindings query the indexer again.
 */
using System.ComponentModel;
using System.Globalization;
using System.Resources;

namespace DrasaVan.Installer.Localization;

public sealed class LocalizationProvider : INotifyPropertyChanged
{
    /// <summary>
    /// WPF's property name for indexer changes; raising it refreshes every binding on this[...].
    /// </summary>
    private const string IndexerPropertyName = "Item[]";
    private readonly ResourceManager _resourceManager;
    private LanguageInfo _currentLanguage;

    private LocalizationProvider()
    {
        _resourceManager = new ResourceManager(
            "DrasaVan.Installer.Localization.Strings",
            typeof(LocalizationProvider).Assembly);
        _currentLanguage = SupportedLanguages.Resolve("en");
    }

    public static LocalizationProvider Instance { get; } = new();

    public LanguageInfo CurrentLanguage => _currentLanguage;

    /// <summary>
    /// Falls back to the key itself when no resource is found, e.g. an unknown key "Foo" displays
    /// as "Foo".
    /// </summary>
    public string this[string key] => _resourceManager.GetString(key, CultureInfo.CurrentUICulture) ?? key;

    public void SetLanguage(string languageCode)
    {
        var language = SupportedLanguages.Resolve(languageCode);
        // Resolve maps unknown codes to English, so the CultureInfo constructor only receives a
        // listed code.
        var culture = new CultureInfo(language.Code);
        CultureInfo.CurrentUICulture = culture;
        CultureInfo.DefaultThreadCurrentUICulture = culture;
        CultureInfo.CurrentCulture = culture;
        CultureInfo.DefaultThreadCurrentCulture = culture;
        _currentLanguage = language;

        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(IndexerPropertyName));
        PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CurrentLanguage)));
    }

    public string Format(string key, params object[] args) =>
        string.Format(CultureInfo.CurrentUICulture, this[key], args);

    public event PropertyChangedEventHandler? PropertyChanged;
}
