using DrasaVan.Resources;

namespace DrasaVan.Localization;

/// <summary>Type-safe access to localized strings.</summary>
public static partial class Strings
{
    public static string Main_Menu_MarkUnread => ResourceLocalization.Localization.GetString(ResourceStrings.Main_Menu_MarkUnread)!;

    public static string Main_Menu_MoveToFolder => ResourceLocalization.Localization.GetString(ResourceStrings.Main_Menu_MoveToFolder)!;

    public static string Main_SearchPlaceholder => ResourceLocalization.Localization.GetString(ResourceStrings.Main_SearchPlaceholder)!;

    public static string Main_SearchTooltip => ResourceLocalization.Localization.GetString(ResourceStrings.Main_SearchTooltip)!;

    public static string Main_SelectAccountFirst => ResourceLocalization.Localization.GetString(ResourceStrings.Main_SelectAccountFirst)!;

    public static string Main_ShowRemoteImages => ResourceLocalization.Localization.GetString(ResourceStrings.Main_ShowRemoteImages)!;

    public static string Main_Source_Cache => ResourceLocalization.Localization.GetString(ResourceStrings.Main_Source_Cache)!;

    public static string Main_Source_Server => ResourceLocalization.Localization.GetString(ResourceStrings.Main_Source_Server)!;

    public static string Main_Status_AccountsLoaded => ResourceLocalization.Localization.GetString(ResourceStrings.Main_Status_AccountsLoaded)!;

    public static string Main_Status_AttachmentReady => ResourceLocalization.Localization.GetString(ResourceStrings.Main_Status_AttachmentReady)!;

    public static string Main_Status_AttachmentsReady => ResourceLocalization.Localization.GetString(ResourceStrings.Main_Status_AttachmentsReady)!;

    public static string Main_Status_CachedSyncing => ResourceLocalization.Localization.GetString(ResourceStrings.Main_Status_CachedSyncing)!;

    public static string Main_Status_DeletedForever => ResourceLocalization.Localization.GetString(ResourceStrings.Main_Status_DeletedForever)!;

    public static string Main_Status_DownloadingAttachment => ResourceLocalization.Localization.GetString(ResourceStrings.Main_Status_DownloadingAttachment)!;

    public static string Main_Status_DownloadingAttachments => ResourceLocalization.Localization.GetString(ResourceStrings.Main_Status_DownloadingAttachments)!;

    public static string Main_Status_ImportCancelled => ResourceLocalization.Localization.GetString(ResourceStrings.Main_Status_ImportCancelled)!;

    public static string Main_Status_ImportDone => ResourceLocalization.Localization.GetString(ResourceStrings.Main_Status_ImportDone)!;

    public static string Main_Status_Importing => ResourceLocalization.Localization.GetString(ResourceStrings.Main_Status_Importing)!;

    public static string Main_Status_ImportNothing => ResourceLocalization.Localization.GetString(ResourceStrings.Main_Status_ImportNothing)!;

    public static string Main_Status_LoadedMore => ResourceLocalization.Localization.GetString(ResourceStrings.Main_Status_LoadedMore)!;

    public static string Main_Status_LoadingAccounts => ResourceLocalization.Localization.GetString(ResourceStrings.Main_Status_LoadingAccounts)!;

    public static string Main_Status_LoadingFolder => ResourceLocalization.Localization.GetString(ResourceStrings.Main_Status_LoadingFolder)!;
}
