/*
 * Shorthands for looking up or formatting localized strings through the shared
 * LocalizationProvider.
 */
namespace DrasaVan.Installer.Localization;

public static class Loc
{
    public static string S(string key) => LocalizationProvider.Instance[key];

    public static string F(string key, params object[] args) => LocalizationProvider.Instance.Format(key, args);
}
