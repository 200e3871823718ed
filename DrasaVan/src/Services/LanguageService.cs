using System.Globalization;

namespace DrasaVan.Services;

/// <summary>
/// The language of the texts: sets the UI culture that <c>Strings</c> looks its resources up in,
/// so every text read after a change comes in the new language. Kept in the settings.
/// </summary>
public sealed class LanguageService : ILanguageService
{
    private readonly IAppSettingsStore? _settings;
    private AppLanguage _current;

    public LanguageService(IAppSettingsStore? settings = null)
    {
        _settings = settings;
        var saved = settings?.Load().Language;
        _current = saved ?? (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja" ? AppLanguage.Japanese : AppLanguage.English);
        Apply(_current);
    }

    public AppLanguage CurrentLanguage
    {
        get => _current;
        set
        {
            if (_current == value) return;
            _current = value;
            _settings?.Update(s => s.Language = value);
            Apply(value);
        }
    }

    public static CultureInfo CultureOf(AppLanguage language) =>
        CultureInfo.GetCultureInfo(language == AppLanguage.Japanese ? "ja" : "en");

    private static void Apply(AppLanguage language)
    {
        var culture = CultureOf(language);
        CultureInfo.CurrentUICulture = culture;
        CultureInfo.DefaultThreadCurrentUICulture = culture;
    }
}
