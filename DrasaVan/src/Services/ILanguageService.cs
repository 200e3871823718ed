namespace DrasaVan.Services;

/// <summary>English, and Japanese (installer <c>--lang en|ja</c>).</summary>
public enum AppLanguage
{
    English,
    Japanese,
}

/// <summary>The language of the program's texts.</summary>
public interface ILanguageService
{
    AppLanguage CurrentLanguage { get; set; }
}
