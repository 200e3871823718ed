namespace DrasaVan.ViewModels;

/// <summary>설정 페이지 카테고리.</summary>
public sealed record PreferencesCategory(string DisplayName, string Key);

/// <summary>테마 옵션.</summary>
public sealed record ThemeOption(DrasaVan.Services.AppTheme Value, string Display);
