using System.Dynamic;
using System.Reflection;
using System.Resources;

namespace DrasaVan.Localization
{
    /// <summary>
    /// The one lookup behind every part of Strings: the texts of Strings.resx in the current UI
    /// language, through the back-ends the parts call.
    /// </summary>
    public static partial class Strings
    {
        /// <summary>Set by the static constructor (Strings.2.Designer.cs) under a hidden base name.</summary>
        private static readonly ResourceManager _resourceManager;

        /// <summary>Strings.resx, in the current UI language.</summary>
        internal static ResourceManager ResourceManager { get; } = new("DrasaVan.Localization.Strings", typeof(Strings).Assembly);

        private static object GetString(string name) => ResourceManager.GetString(name)!;

    public static string Account_NewAccount => (string)GetString(nameof(Account_NewAccount));
    public static string Account_Status_SaveFailed => (string)GetString(nameof(Account_Status_SaveFailed));
    public static string Account_Status_Saved => (string)GetString(nameof(Account_Status_Saved));
    public static string Account_Status_Saving => (string)GetString(nameof(Account_Status_Saving));
    public static string AttachmentDialog_Warning_DangerousExtension => (string)GetString(nameof(AttachmentDialog_Warning_DangerousExtension));
    public static string AttachmentDialog_Warning_ExecutableSpoofing => (string)GetString(nameof(AttachmentDialog_Warning_ExecutableSpoofing));
    public static string AttachmentDialog_Warning_PasswordProtectedArchive => (string)GetString(nameof(AttachmentDialog_Warning_PasswordProtectedArchive));
    public static string Attachment_CouldNotFetch => (string)GetString(nameof(Attachment_CouldNotFetch));
    public static string Attachment_Failed => (string)GetString(nameof(Attachment_Failed));
    public static string Attachment_Saved => (string)GetString(nameof(Attachment_Saved));
    public static string Confirm_No => (string)GetString(nameof(Confirm_No));
    public static string Confirm_Yes => (string)GetString(nameof(Confirm_Yes));
    public static string License_Banner_Expired => (string)GetString(nameof(License_Banner_Expired));
    public static string License_Banner_Grace => (string)GetString(nameof(License_Banner_Grace));
    public static string License_Banner_Invalid => (string)GetString(nameof(License_Banner_Invalid));
    public static string License_Banner_Trial => (string)GetString(nameof(License_Banner_Trial));
    public static string MainWindow_Title => (string)GetString(nameof(MainWindow_Title));
    public static string Main_AllAccounts => (string)GetString(nameof(Main_AllAccounts));
    public static string Main_AllArchives => (string)GetString(nameof(Main_AllArchives));
    public static string Main_AllInboxes => (string)GetString(nameof(Main_AllInboxes));
    public static string Main_Error_FolderRefresh => (string)GetString(nameof(Main_Error_FolderRefresh));
    public static string Main_Error_Import => (string)GetString(nameof(Main_Error_Import));
    public static string Main_Error_LoadDraft => (string)GetString(nameof(Main_Error_LoadDraft));
    public static string Main_Error_OpenCompose => (string)GetString(nameof(Main_Error_OpenCompose));
    public static string Main_Error_Resync => (string)GetString(nameof(Main_Error_Resync));
    public static string Main_Error_Search => (string)GetString(nameof(Main_Error_Search));
    public static string Main_Error_SubscriptionLapsed => (string)GetString(nameof(Main_Error_SubscriptionLapsed));
    public static string Main_Menu_EditDraft => (string)GetString(nameof(Main_Menu_EditDraft));
    public static string Main_Menu_Forward => (string)GetString(nameof(Main_Menu_Forward));
    public static string Main_Menu_NewFromTemplate => (string)GetString(nameof(Main_Menu_NewFromTemplate));
    public static string Main_Menu_NewMessage => (string)GetString(nameof(Main_Menu_NewMessage));
    public static string Main_Menu_Reply => (string)GetString(nameof(Main_Menu_Reply));
    public static string Main_Menu_ReplyAll => (string)GetString(nameof(Main_Menu_ReplyAll));
    public static string Main_Status_LookingForMissed => (string)GetString(nameof(Main_Status_LookingForMissed));
    public static string Main_Status_MessageCount => (string)GetString(nameof(Main_Status_MessageCount));
    public static string Main_Status_NothingMissed => (string)GetString(nameof(Main_Status_NothingMissed));
    public static string Main_Status_Recovered => (string)GetString(nameof(Main_Status_Recovered));
    public static string Main_Status_RecoveredCount => (string)GetString(nameof(Main_Status_RecoveredCount));
    public static string Main_Status_RecoveredWhileSearching => (string)GetString(nameof(Main_Status_RecoveredWhileSearching));
    public static string Main_Status_SearchNoHits => (string)GetString(nameof(Main_Status_SearchNoHits));
    public static string Main_Status_SearchResults => (string)GetString(nameof(Main_Status_SearchResults));
    public static string Main_Status_SearchTooShort => (string)GetString(nameof(Main_Status_SearchTooShort));
    public static string Main_Status_Searching => (string)GetString(nameof(Main_Status_Searching));
    public static string Sidebar_TabFailed => (string)GetString(nameof(Sidebar_TabFailed));
    }

    /// <summary>The translation source of the compose texts (Strings.cs): any key, read as a member.</summary>
    public sealed class LocTranslationProvider
    {
        public static LocTranslationProvider Instance { get; } = new();

        public dynamic Resources { get; } = new ResourceMembers();

        private sealed class ResourceMembers : DynamicObject
        {
            public override bool TryGetMember(GetMemberBinder binder, out object? result)
            {
                result = Strings.ResourceManager.GetString(binder.Name);
                return true;
            }
        }
    }
}

namespace DrasaVan.Resources
{
    using DrasaVan.Localization;

    /// <summary>The lookup of Strings.2.cs.</summary>
    public static class Strings
    {
        public static string Get(string name) => Localization.Strings.ResourceManager.GetString(name)!;
    }

    /// <summary>The lookup of Strings.Public.g.cs.</summary>
    public static class ResourceLocalization
    {
        public static ResourceManager Localization => DrasaVan.Localization.Strings.ResourceManager;
    }

    /// <summary>The keys of Strings.Public.g.cs.</summary>
    public static class ResourceStrings
    {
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
}
