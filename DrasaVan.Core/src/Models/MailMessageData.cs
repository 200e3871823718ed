using System.Net;
using System.Text.RegularExpressions;
using DrasaVan.Core.Screening;

namespace DrasaVan.Core.Models;

/// <summary>
/// One message as the providers deliver it and the cache stores it. Id is the provider's id
/// (the IMAP UID); MessageId is the Message-ID header.
/// </summary>
public sealed class MailMessage
{
    public string Id { get; set; } = string.Empty;
    public string? MessageId { get; set; }
    public string FolderId { get; set; } = string.Empty;
    public string Subject { get; set; } = string.Empty;
    public MailAddress From { get; set; } = new();
    public IReadOnlyList<MailAddress> To { get; set; } = [];
    public IReadOnlyList<MailAddress> Cc { get; set; } = [];
    public IReadOnlyList<MailAddress> Bcc { get; set; } = [];
    public DateTimeOffset Date { get; set; }
    public bool IsRead { get; set; }
    public bool IsFlagged { get; set; }
    public string? InReplyTo { get; set; }
    public IReadOnlyList<string> References { get; set; } = [];
    public string ListUnsubscribe { get; set; } = string.Empty;
    public BulkSignals? BulkSignals { get; set; }
    public AuthenticationResults? AuthenticationResults { get; set; }
    public string Mailer { get; set; } = string.Empty;
    public string ContentType { get; set; } = string.Empty;

    /// <summary>The raw Reply-To header.</summary>
    public string ReplyTo { get; set; } = string.Empty;

    public MailBodyFormat BodyFormat { get; set; }
    public string TextBody { get; set; } = string.Empty;
    public string HtmlBody { get; set; } = string.Empty;
    public IReadOnlyList<MailAttachment> Attachments { get; set; } = [];
    public AttachmentRisks AttachmentRisks { get; set; } = AttachmentRisks.None;

    /// <summary>The text body, or the HTML body with its tags removed when there is no text.</summary>
    public string GetPlainTextBody()
    {
        if (!string.IsNullOrEmpty(TextBody) || string.IsNullOrEmpty(HtmlBody)) return TextBody ?? string.Empty;
        var text = Regex.Replace(HtmlBody, @"<(br|/p|/div)\b[^>]*>", "\n", RegexOptions.IgnoreCase);
        text = Regex.Replace(text, @"<(script|style)\b.*?</\1>|<[^>]+>", string.Empty, RegexOptions.IgnoreCase | RegexOptions.Singleline);
        return WebUtility.HtmlDecode(text).Trim();
    }
}

/// <summary>The bulk-mail headers of a message (mailing list, precedence, campaign ids).</summary>
public sealed record BulkSignals(string ListId, string Precedence, string AutoSubmitted, string FeedbackId);

/// <summary>The spf, dkim and dmarc verdicts of an Authentication-Results header.</summary>
public sealed record AuthenticationResults(string? Spf, string? Dkim, string? Dmarc)
{
    public static AuthenticationResults Parse(string header)
    {
        string? Verdict(string method)
        {
            var match = Regex.Match(header ?? string.Empty, $@"\b{method}\s*=\s*([a-z]+)", RegexOptions.IgnoreCase);
            return match.Success ? match.Groups[1].Value.ToLowerInvariant() : null;
        }

        return new AuthenticationResults(Verdict("spf"), Verdict("dkim"), Verdict("dmarc"));
    }
}

/// <summary>Where a draft went, with the fallback reason when it did not go where asked.</summary>
public sealed record DraftSaveResult(
    DraftBackend Requested,
    DraftBackend SavedTo,
    string? Uid,
    string? FallbackReasonKey = null,
    IReadOnlyList<MailAddress>? Bcc = null);
