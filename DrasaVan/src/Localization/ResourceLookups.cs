/*
 * Three small classes in the Resources namespace reach the one ResourceManager of
 * DrasaVan.Localization.Strings. Strings.Get reads a text by key, ResourceLocalization hands out
 * the manager itself, and ResourceStrings names keys as constants.
 */
using System.Resources;

namespace DrasaVan.Resources;

/// <summary>The lookup of Strings.MenuViewPreviewTemplates.cs.</summary>
public static class Strings
{
    /// <summary>
    /// The lookup is written as Localization.Strings because this class is also named Strings. It
    /// uses the current UI culture, and an unknown key still returns null despite the !.
    /// </summary>
    public static string Get(string name) => Localization.Strings.ResourceManager.GetString(name)!;
}

/// <summary>The lookup of Strings.Public.g.cs.</summary>
public static class ResourceLocalization
{
    /// <summary>
    /// This returns the same manager the Localization texts read, not a second one.
    /// </summary>
    public static ResourceManager Localization => DrasaVan.Localization.Strings.ResourceManager;
}

/// <summary>The keys of Strings.Public.g.cs.</summary>
public static class ResourceStrings
{
    /// <summary>
    /// With nameof, each constant's value is its own identifier: Main_Menu_MarkUnread is
    /// "Main_Menu_MarkUnread". Renaming a constant therefore renames the key it looks up. These
    /// Main_ keys have no typed property in Localization.Strings and are read by key.
    /// </summary>
    public const string Main_Menu_MarkUnread = nameof(Main_Menu_MarkUnread);
    public const string Main_Menu_MoveToFolder = nameof(Main_Menu_MoveToFolder);
    public const string Main_SearchPlaceholder = nameof(Main_SearchPlaceholder);
    public const string Main_SearchTooltip = nameof(Main_SearchTooltip);
    public const string Main_SelectAccountFirst = nameof(Main_SelectAccountFirst);
    public const string Main_ShowRemoteImages = nameof(Main_ShowRemoteImages);
    public const string Main_Source_Cache = nameof(Main_Source_Cache);
    public const string Main_Source_Server = nameof(Main_Source_Server);
    public const string Main_Status_AccountsLoaded = nameof(Main_Status_AccountsLoaded);
    public const string Main_Status_AttachmentReady = nameof(Main_Status_AttachmentReady);
    public const string Main_Status_AttachmentsReady = nameof(Main_Status_AttachmentsReady);
    public const string Main_Status_CachedSyncing = nameof(Main_Status_CachedSyncing);
    public const string Main_Status_DeletedForever = nameof(Main_Status_DeletedForever);
    public const string Main_Status_DownloadingAttachment = nameof(Main_Status_DownloadingAttachment);
    public const string Main_Status_DownloadingAttachments = nameof(Main_Status_DownloadingAttachments);
    public const string Main_Status_ImportCancelled = nameof(Main_Status_ImportCancelled);
    public const string Main_Status_ImportDone = nameof(Main_Status_ImportDone);
    public const string Main_Status_ImportNothing = nameof(Main_Status_ImportNothing);
    public const string Main_Status_Importing = nameof(Main_Status_Importing);
    public const string Main_Status_LoadedMore = nameof(Main_Status_LoadedMore);
    public const string Main_Status_LoadingAccounts = nameof(Main_Status_LoadingAccounts);
    public const string Main_Status_LoadingFolder = nameof(Main_Status_LoadingFolder);
}
