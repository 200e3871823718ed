namespace DrasaVan.Core.Localization;

/// <summary>Texts of the errors that Core and the providers report.</summary>
public static class Resources
{
    /// <summary>The error texts of the current language.</summary>
    public static ErrorStrings CurrentErrorStrings { get; } = new();

    public sealed class ErrorStrings
    {
        public string OAuthBrokerNotConfigured => "No OAuth sign-in is configured for this account.";

        public string ImapDraftsFolderNotFound => "The IMAP server has no Drafts folder.";

        public string ImapSentFolderNotFound => "The IMAP server has no Sent folder; no copy of the message was kept.";
    }
}
