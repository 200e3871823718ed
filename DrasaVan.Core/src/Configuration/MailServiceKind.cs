namespace DrasaVan.Core.Configuration;

/// <summary>
/// The kind of mail service an account is set up for: a plain IMAP/SMTP server with a password,
/// Microsoft (IMAP/SMTP with OAuth sign-in), or Gmail.
/// </summary>
public enum MailServiceKind
{
    Imap,
    Microsoft,
    Gmail,
}
