/*
 * Turns IMAP data from MailKit into the program's models: messages fetched by UID, a folder's
 * kind, the cached unread UIDs the server now marks \Seen, and the text and HTML parts of a parsed
 * message. UID strings always pass through ParseUids, which drops any that do not parse. Fetched
 * summaries carry the envelope, flags, references and the headers in HeaderNames, and
 * ToMailMessage builds each MailMessage from those alone. GetMessagesByIdsAsync uses the shared
 * imapClient and connects it before touching a folder.
 */
using MailKit;
using MimeKit;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;
using DrasaVan.Providers.Mail.Mime;

namespace DrasaVan.Providers.Mail.Imap;

public sealed partial class ImapMailProvider
{
    /// <summary>Headers fetched with each summary, for the <see cref="MailMessage"/> fields the envelope lacks.</summary>
    private static readonly string[] HeaderNames =
    [
        "List-Unsubscribe", "List-Id", "Precedence", "Auto-Submitted", "Feedback-ID", "Authentication-Results",
        "X-Mailer", "User-Agent", "Content-Type", "Reply-To",
    ];

    public async Task<IReadOnlyList<MailMessage>> GetMessagesByIdsAsync(string folderId, IReadOnlyCollection<string> messageIds, CancellationToken cancellationToken = default)
    {
        // Ids that do not parse are dropped without error, so ["12", "abc"] fetches only UID 12.
        var uids = ParseUids(messageIds);
        // Returning before EnsureConnectedAsync means a call with no usable id never opens a
        // connection.
        if (uids.Count == 0) return [];
        await EnsureConnectedAsync(cancellationToken);
        var folder = await imapClient.GetFolderAsync(folderId, cancellationToken);
        // The folder is opened read-only because this method only reads.
        await folder.OpenAsync(FolderAccess.ReadOnly, cancellationToken);
        // Only the headers named in HeaderNames come back in summary.Headers, so a header added to
        // ToMailMessage must also be added to that list or it reads as empty.
        var summaries = await folder.FetchAsync(uids, MessageSummaryItems.Envelope | MessageSummaryItems.Flags | MessageSummaryItems.References | MessageSummaryItems.UniqueId, HeaderNames, cancellationToken);
        // The result has one entry per summary the server returns, so a UID the folder no longer
        // holds is simply missing; the order follows the returned summaries, not messageIds.
        return summaries.Select(s => ToMailMessage(s, folderId)).ToList();
    }

    private Task<IMailFolder?> FindDraftsFolderAsync(CancellationToken cancellationToken)
        => FindSpecialFolderAsync(FolderAttributes.Drafts, cancellationToken);

    /// <summary>
    /// Duplicate ids are kept, and a failed parse becomes UniqueId.Invalid, which the IsValid
    /// filter then removes.
    /// </summary>
    private static List<UniqueId> ParseUids(IEnumerable<string> ids)
        => ids.Select(id => UniqueId.TryParse(id, out var uid) ? uid : UniqueId.Invalid).Where(uid => uid.IsValid).ToList();

    /// <summary>The server's special-use mark decides the kind; otherwise the folder's name does.</summary>
    private static MailFolderKind MapKind(IMailFolder folder)
    {
        var attributes = folder.Attributes;
        // The checks run in a fixed order and the first match wins, so a folder marked both Sent
        // and Archive maps to Sent.
        if ((attributes & FolderAttributes.Inbox) != 0) return MailFolderKind.Inbox;
        if ((attributes & FolderAttributes.Sent) != 0) return MailFolderKind.Sent;
        if ((attributes & FolderAttributes.Drafts) != 0) return MailFolderKind.Drafts;
        if ((attributes & FolderAttributes.Trash) != 0) return MailFolderKind.Trash;
        if ((attributes & FolderAttributes.Junk) != 0) return MailFolderKind.Junk;
        if ((attributes & FolderAttributes.Archive) != 0) return MailFolderKind.Archive;
        // The name is consulted only when the folder has none of the six special-use flags above.
        return MailFolderNaming.KindOf(folder.Name);
    }

    private static MailMessage ToMailMessage(IMessageSummary summary, string folderId)
    {
        var envelope = summary.Envelope;
        // A header that was not returned, or a summary with no Headers at all, reads as an empty
        // string.
        string Header(string name) => summary.Headers?[name] ?? string.Empty;
        // Id is the UID as text, the form ParseUids reads back. Flags that were not fetched leave
        // IsRead and IsFlagged false, a missing date becomes DateTimeOffset.MinValue, and Mailer
        // falls back to User-Agent when X-Mailer is empty.
        return new MailMessage
        {
            Id = summary.UniqueId.ToString(),
            MessageId = MessageIdHelper.Normalize(envelope?.MessageId),
            FolderId = folderId,
            Subject = envelope?.Subject ?? string.Empty,
            From = MimeAddressMapping.ToAddress(envelope?.From),
            To = MimeAddressMapping.ToAddresses(envelope?.To),
            Cc = MimeAddressMapping.ToAddresses(envelope?.Cc),
            Bcc = MimeAddressMapping.ToAddresses(envelope?.Bcc),
            Date = envelope?.Date ?? DateTimeOffset.MinValue,
            IsRead = summary.Flags?.HasFlag(MessageFlags.Seen) ?? false,
            IsFlagged = summary.Flags?.HasFlag(MessageFlags.Flagged) ?? false,
            InReplyTo = MessageIdHelper.Normalize(envelope?.InReplyTo),
            References = MessageIdHelper.NormalizeList(summary.References),
            ListUnsubscribe = Header("List-Unsubscribe"),
            BulkSignals = new BulkSignals(Header("List-Id"), Header("Precedence"), Header("Auto-Submitted"), Header("Feedback-ID")),
            AuthenticationResults = AuthenticationResults.Parse(Header("Authentication-Results")),
            Mailer = Header("X-Mailer") is { Length: > 0 } mailer ? mailer : Header("User-Agent"),
            ContentType = Header("Content-Type"),
            ReplyTo = Header("Reply-To"),
        };
    }

    /// <summary>
    /// The cached unread UIDs that the server now marks \Seen. After a UIDVALIDITY change the
    /// cached UIDs name other messages, so none is reported.
    /// </summary>
    private static async Task<IReadOnlyList<string>> RefetchSeenAsync(IMailFolder folder, IReadOnlyCollection<string>? cachedUnreadUids, bool isInvalidated, CancellationToken cancellationToken)
    {
        // A changed UIDVALIDITY returns an empty list even when UIDs are cached, so no message is
        // ever marked read by mistake.
        if (isInvalidated || cachedUnreadUids is null) return [];
        var uids = ParseUids(cachedUnreadUids);
        if (uids.Count == 0) return [];
        // Only UIDs and flags are fetched, which is all the \Seen test needs.
        var summaries = await folder.FetchAsync(uids, MessageSummaryItems.UniqueId | MessageSummaryItems.Flags, cancellationToken);
        // The == true test counts a summary with null Flags as not seen.
        return summaries.Where(s => s.Flags?.HasFlag(MessageFlags.Seen) == true).Select(s => s.UniqueId.ToString()).ToList();
    }

    /// <summary>
    /// A part the message lacks becomes an empty string, so callers never get null.
    /// </summary>
    private static (string PlainText, string Html) ComposeBody(MimeMessage message)
        => (BodyDecoder.GetText(message, false) ?? string.Empty, BodyDecoder.GetText(message, true) ?? string.Empty);

    /// <summary>The Bcc recipients of the built message, returned with a saved draft.</summary>
    private static IReadOnlyList<MailAddress> GetBcc(MailDraft draft, MimeMessage message)
        => MimeAddressMapping.ToAddresses(message.Bcc);
}
