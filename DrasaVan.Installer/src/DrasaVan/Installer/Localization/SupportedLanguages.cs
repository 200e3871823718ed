/*
 * Lists the installer's languages and maps a code, or the OS UI culture, to one of them, always
 * falling back to English.
 */
using System.Globalization;

namespace DrasaVan.Installer.Localization;

public sealed record LanguageInfo(string Code, string NativeName, string EnglishName)
{
    /// <summary>
    /// Shows one name when both names match, e.g. "English"; otherwise it shows both, e.g. "日本語
    /// (Japanese)".
    /// </summary>
    public string DisplayLabel => NativeName == EnglishName ? NativeName : $"{NativeName} ({EnglishName})";
}

public static class SupportedLanguages
{
    public const string DefaultLanguageCode = "en";

    public static readonly IReadOnlyList<LanguageInfo> All =
    [
        new("en", "English", "English"),
        new("ja", "日本語", "Japanese"),
    ];

    public static LanguageInfo Resolve(string code)
    {
        if (!string.IsNullOrWhiteSpace(code))
        {
            foreach (var language in All)
            {
                if (string.Equals(language.Code, code, StringComparison.OrdinalIgnoreCase))
                {
                    return language;
                }
            }
        }

        // Null, blank or unknown codes, e.g. "fr", return All[0], so the order of All sets the
        // default.
        return All[0];
    }

    public static LanguageInfo DetectFromOsCulture()
    {
        var culture = CultureInfo.CurrentUICulture;
        foreach (var language in All)
        {
            if (string.Equals(language.Code, culture.Name, StringComparison.OrdinalIgnoreCase))
            {
                return language;
            }
        }

        // Second pass: a full name like "ja-JP" misses the exact match, so its two-letter name
        // "ja" matches the code "ja" by prefix.
        var twoLetter = culture.TwoLetterISOLanguageName;
        foreach (var language in All)
        {
            if (language.Code.StartsWith(twoLetter, StringComparison.OrdinalIgnoreCase))
            {
                return language;
            }
        }

        return Resolve(DefaultLanguageCode);
    }
}
