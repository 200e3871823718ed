namespace DrasaVan.Services;

public enum AppTheme
{
    Light,
    Dark,
}

/// <summary>The program's colour theme; ThemeChanged follows every change of CurrentTheme.</summary>
public interface IThemeService
{
    AppTheme CurrentTheme { get; set; }

    event EventHandler ThemeChanged;
}
