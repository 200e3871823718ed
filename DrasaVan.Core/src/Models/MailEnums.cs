namespace DrasaVan.Core.Models;

/// <summary>How a body is written; PlainText is the default.</summary>
public enum MailBodyFormat
{
    PlainText,
    Markdown,
}

/// <summary>The role of a folder, stored as an integer.</summary>
public enum MailFolderKind
{
    Other,
    Inbox,
    Sent,
    Drafts,
    Trash,
    Junk,
    Archive,
    Custom,
}

/// <summary>How an IMAP/SMTP account signs in. XOAuth2 is Microsoft's OAuth sign-in.</summary>
public enum ImapAuthKind
{
    Password,
    XOAuth2,
    OAuth2Microsoft = XOAuth2,
}

/// <summary>Which part of an address a participant filter compares.</summary>
public enum MailParticipantMatch
{
    Address,
    Host,
    Domain,
}

/// <summary>Where a draft was saved.</summary>
public enum DraftBackend
{
    Imap,
    Gmail,
}
