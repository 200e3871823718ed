namespace DrasaVan.Core.Models;

/// <summary>One configured mail account; the account store keeps them as JSON.</summary>
public sealed class MailAccount
{
    public string Id { get; init; } = Guid.NewGuid().ToString("N");
    public string DisplayName { get; set; } = string.Empty;
    public string EmailAddress { get; set; } = string.Empty;
    public ImapSmtpSettings ImapSmtp { get; set; } = new();
    public GmailSettings? Gmail { get; set; }
}
