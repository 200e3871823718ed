namespace DrasaVan.Services;

/// <summary>The colour theme, kept in the settings; every change raises ThemeChanged.</summary>
public sealed class ThemeService : IThemeService
{
    private readonly IAppSettingsStore? _settings;
    private AppTheme _current;

    public ThemeService(IAppSettingsStore? settings = null)
    {
        _settings = settings;
        // Unlike the language, no system setting is consulted; without a store the theme is Light.
        _current = settings?.Load().Theme ?? AppTheme.Light;
    }

    public event EventHandler? ThemeChanged;

    public AppTheme CurrentTheme
    {
        get => _current;
        set
        {
            // An equal value returns early, so ThemeChanged fires only on a real change.
            if (_current == value) return;
            _current = value;
            _settings?.Update(s => s.Theme = value);
            ThemeChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
