/*
 * Gives typed and dynamic access to the texts of the resource set DrasaVan.Localization.Strings.
 * Each property passes its own name, through nameof, to one shared ResourceManager, which resolves
 * it in the current UI culture on every read. LocTranslationProvider exposes a dynamic object that
 * turns any member read into the same lookup, so callers can use keys that have no typed property.
 * Nothing here caches a text, so a change of UI culture shows on the next read.
 */
using System.Dynamic;
using System.Reflection;
using System.Resources;

namespace DrasaVan.Localization;

/// <summary>
/// The one lookup behind every part of Strings: the texts of Strings.resx in the current UI
/// language, through the back-ends the parts call.
/// </summary>
public static partial class Strings
{
    /// <summary>Set by the static constructor (Strings.ThreadGraphUpdate.Designer.cs) under a hidden base name.</summary>
    private static readonly ResourceManager _resourceManager;

    /// <summary>Strings.resx, in the current UI language.</summary>
    internal static ResourceManager ResourceManager { get; } = new("DrasaVan.Localization.Strings", typeof(Strings).Assembly);

    /// <summary>
    /// This returns object even though ResourceManager.GetString returns string, so every property
    /// casts back. The ! only silences the nullable warning: for an unknown key the lookup gives
    /// null, the cast of null to string succeeds, and the property returns null.
    /// </summary>
    private static object GetString(string name) => ResourceManager.GetString(name)!;

    /// <summary>
    /// Each key is the property's own name through nameof, so renaming a property changes the key
    /// looked up, and the .resx entry must be renamed with it or the text reads as null.
    /// </summary>
    public static string About_Component => (string)GetString(nameof(About_Component));
    public static string About_Copy => (string)GetString(nameof(About_Copy));
    public static string About_DataFolder => (string)GetString(nameof(About_DataFolder));
    public static string About_License => (string)GetString(nameof(About_License));
    public static string About_Version => (string)GetString(nameof(About_Version));
    /// <summary>
    /// Every getter repeats the lookup on each read. ResourceManager keeps the loaded resource
    /// sets, so the repeated calls do not reload the file.
    /// </summary>
    public static string Account_Address => (string)GetString(nameof(Account_Address));
    public static string Account_NewAccount => (string)GetString(nameof(Account_NewAccount));
    public static string Account_Password => (string)GetString(nameof(Account_Password));
    public static string Account_Service => (string)GetString(nameof(Account_Service));
    public static string Account_SignIn => (string)GetString(nameof(Account_SignIn));
    public static string Account_Status_SaveFailed => (string)GetString(nameof(Account_Status_SaveFailed));
    public static string Account_Status_Saved => (string)GetString(nameof(Account_Status_Saved));
    public static string Account_Status_Saving => (string)GetString(nameof(Account_Status_Saving));
    public static string Account_User => (string)GetString(nameof(Account_User));
    public static string Accounts_Title => (string)GetString(nameof(Accounts_Title));
    public static string AttachmentDialog_Bytes => (string)GetString(nameof(AttachmentDialog_Bytes));
    public static string AttachmentDialog_Warning_DangerousExtension => (string)GetString(nameof(AttachmentDialog_Warning_DangerousExtension));
    public static string AttachmentDialog_Warning_ExecutableSpoofing => (string)GetString(nameof(AttachmentDialog_Warning_ExecutableSpoofing));
    public static string AttachmentDialog_Warning_PasswordProtectedArchive => (string)GetString(nameof(AttachmentDialog_Warning_PasswordProtectedArchive));
    public static string Attachment_CouldNotFetch => (string)GetString(nameof(Attachment_CouldNotFetch));
    public static string Attachment_Failed => (string)GetString(nameof(Attachment_Failed));
    public static string Attachment_Saved => (string)GetString(nameof(Attachment_Saved));
    public static string Confirm_No => (string)GetString(nameof(Confirm_No));
    public static string Confirm_Yes => (string)GetString(nameof(Confirm_Yes));
    /// <summary>
    /// The order of these properties has no effect; each lookup stands alone.
    /// </summary>
    public static string BallBoard_Action => (string)GetString(nameof(BallBoard_Action));
    public static string BallBoard_ExcludeDomain => (string)GetString(nameof(BallBoard_ExcludeDomain));
    public static string BallBoard_ExcludeSender => (string)GetString(nameof(BallBoard_ExcludeSender));
    public static string BallBoard_ExcludeSubject => (string)GetString(nameof(BallBoard_ExcludeSubject));
    public static string BallBoard_ExcludedRules => (string)GetString(nameof(BallBoard_ExcludedRules));
    public static string BallBoard_OpenNext => (string)GetString(nameof(BallBoard_OpenNext));
    public static string BallBoard_Reload => (string)GetString(nameof(BallBoard_Reload));
    public static string BallBoard_Settle => (string)GetString(nameof(BallBoard_Settle));
    public static string BallBoard_Snooze => (string)GetString(nameof(BallBoard_Snooze));
    public static string BallBoard_SnoozeHour => (string)GetString(nameof(BallBoard_SnoozeHour));
    public static string BallBoard_SnoozeNextWeek => (string)GetString(nameof(BallBoard_SnoozeNextWeek));
    public static string BallBoard_SnoozeTomorrow => (string)GetString(nameof(BallBoard_SnoozeTomorrow));
    public static string BallBoard_Someday => (string)GetString(nameof(BallBoard_Someday));
    public static string BallBoard_Title => (string)GetString(nameof(BallBoard_Title));
    public static string BallBoard_Waiting => (string)GetString(nameof(BallBoard_Waiting));
    public static string Common_Cancel => (string)GetString(nameof(Common_Cancel));
    public static string Common_Ok => (string)GetString(nameof(Common_Ok));
    public static string Common_Open => (string)GetString(nameof(Common_Open));
    public static string Common_Save => (string)GetString(nameof(Common_Save));
    public static string Compose_Bcc => (string)GetString(nameof(Compose_Bcc));
    public static string Compose_Cc => (string)GetString(nameof(Compose_Cc));
    public static string Compose_To => (string)GetString(nameof(Compose_To));
    public static string ExcludedRules_ClearAll => (string)GetString(nameof(ExcludedRules_ClearAll));
    public static string Help_AccountsHeading => (string)GetString(nameof(Help_AccountsHeading));
    public static string Help_AccountsText => (string)GetString(nameof(Help_AccountsText));
    public static string Help_AttachmentsText => (string)GetString(nameof(Help_AttachmentsText));
    public static string Help_LicenceHeading => (string)GetString(nameof(Help_LicenceHeading));
    public static string Help_LicenceText => (string)GetString(nameof(Help_LicenceText));
    public static string Help_ReadingHeading => (string)GetString(nameof(Help_ReadingHeading));
    public static string Help_ReadingText => (string)GetString(nameof(Help_ReadingText));
    public static string Help_ThreadsHeading => (string)GetString(nameof(Help_ThreadsHeading));
    public static string Help_ThreadsText => (string)GetString(nameof(Help_ThreadsText));
    public static string Help_Title => (string)GetString(nameof(Help_Title));
    /// <summary>
    /// These License_Banner_ texts, like the rest, are plain resource reads; any formatting of
    /// counts happens wherever they are used.
    /// </summary>
    public static string License_Banner_Expired => (string)GetString(nameof(License_Banner_Expired));
    public static string License_Banner_Grace => (string)GetString(nameof(License_Banner_Grace));
    public static string License_Banner_Invalid => (string)GetString(nameof(License_Banner_Invalid));
    public static string License_Banner_Trial => (string)GetString(nameof(License_Banner_Trial));
    public static string License_OpenFolder => (string)GetString(nameof(License_OpenFolder));
    public static string MailList_Date => (string)GetString(nameof(MailList_Date));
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
    public static string Main_Menu_About => (string)GetString(nameof(Main_Menu_About));
    public static string Main_Menu_Accounts => (string)GetString(nameof(Main_Menu_Accounts));
    public static string Main_Menu_Archive => (string)GetString(nameof(Main_Menu_Archive));
    public static string Main_Menu_Delete => (string)GetString(nameof(Main_Menu_Delete));
    public static string Main_Menu_Export => (string)GetString(nameof(Main_Menu_Export));
    public static string Main_Menu_ExportAccount => (string)GetString(nameof(Main_Menu_ExportAccount));
    public static string Main_Menu_ExportDataFolder => (string)GetString(nameof(Main_Menu_ExportDataFolder));
    public static string Main_Menu_ExportListed => (string)GetString(nameof(Main_Menu_ExportListed));
    public static string Main_Menu_File => (string)GetString(nameof(Main_Menu_File));
    public static string Main_Menu_Help => (string)GetString(nameof(Main_Menu_Help));
    public static string Main_Menu_ImportHistory => (string)GetString(nameof(Main_Menu_ImportHistory));
    public static string Main_Menu_Licence => (string)GetString(nameof(Main_Menu_Licence));
    public static string Main_Menu_LookForMissed => (string)GetString(nameof(Main_Menu_LookForMissed));
    /// <summary>
    /// Main_Menu_MarkUnread and the other keys listed in ResourceStrings have no property here;
    /// they are read by key from this same manager.
    /// </summary>
    public static string Main_Menu_MarkRead => (string)GetString(nameof(Main_Menu_MarkRead));
    public static string Main_Menu_Message => (string)GetString(nameof(Main_Menu_Message));
    public static string Main_Menu_NotSpam => (string)GetString(nameof(Main_Menu_NotSpam));
    public static string Main_Menu_Preferences => (string)GetString(nameof(Main_Menu_Preferences));
    public static string Main_Menu_RecoverMissed => (string)GetString(nameof(Main_Menu_RecoverMissed));
    public static string Main_Menu_ShowHelp => (string)GetString(nameof(Main_Menu_ShowHelp));
    public static string Main_Menu_Spam => (string)GetString(nameof(Main_Menu_Spam));
    public static string Main_Menu_View => (string)GetString(nameof(Main_Menu_View));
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
    public static string Preferences_General => (string)GetString(nameof(Preferences_General));
    public static string Preferences_Language => (string)GetString(nameof(Preferences_Language));
    public static string Preferences_Templates => (string)GetString(nameof(Preferences_Templates));
    public static string Preferences_Title => (string)GetString(nameof(Preferences_Title));
    public static string Preferences_UpdateServer => (string)GetString(nameof(Preferences_UpdateServer));
    public static string Sidebar_TabFailed => (string)GetString(nameof(Sidebar_TabFailed));
    /// <summary>
    /// A text added to Strings.resx needs a property here, named exactly like its key, to be
    /// reachable through this class.
    /// </summary>
    public static string Templates_Title => (string)GetString(nameof(Templates_Title));
}

/// <summary>The translation source of the compose texts (Strings.cs): any key, read as a member.</summary>
public sealed class LocTranslationProvider
{
    /// <summary>
    /// One shared instance serves every caller, which works because ResourceMembers keeps no state
    /// of its own.
    /// </summary>
    public static LocTranslationProvider Instance { get; } = new();

    /// <summary>
    /// Typed as dynamic, so a member such as Resources.Compose_To compiles without being declared
    /// and is resolved at run time by TryGetMember.
    /// </summary>
    public dynamic Resources { get; } = new ResourceMembers();

    /// <summary>
    /// Only member reads are overridden; setting a member, indexing or calling a method falls back
    /// to DynamicObject's defaults, which report failure to the runtime binder.
    /// </summary>
    private sealed class ResourceMembers : DynamicObject
    {
        /// <summary>
        /// binder.Name is the member name as the caller wrote it; binder.IgnoreCase is not used, so
        /// the manager's own case rule applies.
        /// </summary>
        public override bool TryGetMember(GetMemberBinder binder, out object? result)
        {
            // The lookup uses the current UI culture, and an unknown key sets result to null.
            result = Strings.ResourceManager.GetString(binder.Name);
            // Returning true in every case means a member read never raises a binder error; a
            // missing key reads as null instead.
            return true;
        }
    }
}
