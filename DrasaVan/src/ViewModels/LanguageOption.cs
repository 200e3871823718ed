/*
 * Pairs an AppLanguage value with the text shown for it.
 */
namespace DrasaVan.ViewModels;

public sealed record LanguageOption(Services.AppLanguage Value, string Display);
