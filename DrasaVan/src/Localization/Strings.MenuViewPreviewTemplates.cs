/*
 * Exposes localized UI text for the view menu, message preview, status bar and template editor as
 * static read-only properties of the partial Strings class. Each property is a getter that calls
 * Resources.Strings.Get on every access and keeps no value of its own, so callers always see
 * whatever Get returns at the moment of reading.
 */
namespace DrasaVan.Localization;

/// <summary>
/// ローカライズされた文字列リソースへのアクセスを提供するヘルパークラス。
/// </summary>
public static partial class Strings
{
    /// <summary>
    /// The lookup key comes from nameof, so it is always exactly the property name. Renaming a
    /// property here changes the key it requests, so the matching resource entry has to be renamed
    /// with it.
    /// </summary>
    public static string Menu_View_Language_Japanese
        => Resources.Strings.Get(nameof(Menu_View_Language_Japanese));

    public static string Menu_View_Language_System
        => Resources.Strings.Get(nameof(Menu_View_Language_System));

    public static string Menu_View_LoadMore
        => Resources.Strings.Get(nameof(Menu_View_LoadMore));

    public static string Menu_View_Theme
        => Resources.Strings.Get(nameof(Menu_View_Theme));

    public static string Menu_View_Theme_Dark
        => Resources.Strings.Get(nameof(Menu_View_Theme_Dark));

    public static string Menu_View_Theme_Light
        => Resources.Strings.Get(nameof(Menu_View_Theme_Light));

    public static string Menu_View_Theme_System
        => Resources.Strings.Get(nameof(Menu_View_Theme_System));

    public static string Menu_View_ThreadGraph
        => Resources.Strings.Get(nameof(Menu_View_ThreadGraph));

    public static string Menu_View_UnreadOnly
        => Resources.Strings.Get(nameof(Menu_View_UnreadOnly));

    /// <summary>
    /// Keys follow an area-then-item naming pattern, and the properties in this part are kept in
    /// alphabetical order of that key.
    /// </summary>
    public static string Preview_AttachmentsTitle
        => Resources.Strings.Get(nameof(Preview_AttachmentsTitle));

    public static string Preview_EmptyBody
        => Resources.Strings.Get(nameof(Preview_EmptyBody));

    public static string Preview_EmptyTitle
        => Resources.Strings.Get(nameof(Preview_EmptyTitle));

    public static string Preview_RemoteImagesBlocked
        => Resources.Strings.Get(nameof(Preview_RemoteImagesBlocked));

    public static string Preview_SaveAll
        => Resources.Strings.Get(nameof(Preview_SaveAll));

    public static string Preview_SaveAllTooltip
        => Resources.Strings.Get(nameof(Preview_SaveAllTooltip));

    public static string Preview_WebView2InitFailed
        => Resources.Strings.Get(nameof(Preview_WebView2InitFailed));

    public static string Status_LanguageChanged
        => Resources.Strings.Get(nameof(Status_LanguageChanged));

    public static string Templates_Add
        => Resources.Strings.Get(nameof(Templates_Add));

    public static string Templates_Body
        => Resources.Strings.Get(nameof(Templates_Body));

    public static string Templates_FormatHint
        => Resources.Strings.Get(nameof(Templates_FormatHint));

    public static string Templates_LoadFailed
        => Resources.Strings.Get(nameof(Templates_LoadFailed));

    public static string Templates_Name
        => Resources.Strings.Get(nameof(Templates_Name));

    /// <summary>
    /// Adding another string means adding a property of the same shape, with a resource entry under
    /// the identical name.
    /// </summary>
    public static string Templates_NewName
        => Resources.Strings.Get(nameof(Templates_NewName));
}
