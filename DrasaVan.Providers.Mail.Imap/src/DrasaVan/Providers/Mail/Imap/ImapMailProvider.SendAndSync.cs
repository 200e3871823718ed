/*
 * Sends drafts over SMTP and syncs IMAP folders incrementally for this provider. SendAsync opens a
 * new SMTP connection for each message and authenticates with OAuth2 or the stored password. It
 * then passes the sent message to SaveSentCopyAsync; when a copy is saved, it records the
 * Message-ID in trackedIds under syncLock and starts a background dedupe. SyncFolderAsync compares
 * the caller's cached UIDVALIDITY and highest UID with the server's to fetch either a recent
 * window or only the new tail. RemoveSentCopyAsync deletes a Sent copy only when a look-alike copy
 * sits near it.
 */
using MailKit;
using MailKit.Net.Smtp;
using MailKit.Security;
using MimeKit;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;
using DrasaVan.Core.Sync;

namespace DrasaVan.Providers.Mail.Imap;

/// <summary>
/// IMAP/SMTP mail provider using MailKit. Talks IMAP for read-side and SMTP
/// for send.
/// </summary>
public sealed partial class ImapMailProvider : IMailProvider, IAsyncDisposable
{
    public async Task<MailSendResult> SendAsync(MailDraft draft, CancellationToken cancellationToken = default)
    {
        MimeMessage message = BuildMimeMessage(draft);
        using SmtpClient client = new SmtpClient();

        // Port 465 means TLS from the start, so it overrides the STARTTLS setting. Any other port
        // uses STARTTLS when that setting is on, and otherwise lets MailKit choose.
        SecureSocketOptions secure = ImapSmtpSettingsOfAccount.SmtpPort switch
        {
            465 => SecureSocketOptions.SslOnConnect,
            _ when ImapSmtpSettingsOfAccount.SmtpUseStartTls => SecureSocketOptions.StartTls,
            _ => SecureSocketOptions.Auto
        };

        await client.ConnectAsync(ImapSmtpSettingsOfAccount.SmtpHost, ImapSmtpSettingsOfAccount.SmtpPort, secure, cancellationToken);

        if (ImapSmtpSettingsOfAccount.AuthKind == ImapAuthKind.OAuth2Microsoft)
        {
            OAuthTokenResult token = await AcquireOAuthTokenAsync(cancellationToken);
            var sasl = new SaslMechanismOAuth2(token.UserPrincipalName, token.AccessToken);
            await client.AuthenticateAsync(sasl, cancellationToken);
        }
        else
        {
            // A missing or empty stored password is sent as an empty string and is never passed to
            // Unprotect.
            string? pw = string.IsNullOrEmpty(ImapSmtpSettingsOfAccount.EncryptedPassword) ? string.Empty : _secretProtector.Unprotect(ImapSmtpSettingsOfAccount.EncryptedPassword);
            await client.AuthenticateAsync(ImapSmtpSettingsOfAccount.UserName, pw, cancellationToken);
        }

        _ = await client.SendAsync(message, cancellationToken);

        // Disconnect errors are swallowed because the message has already been sent, and the using
        // declaration still disposes the client.
        try { await client.DisconnectAsync(true, cancellationToken); } catch { }

        MailSendResult result = await SaveSentCopyAsync(message, cancellationToken);
        if (result.SentCopySaved && !string.IsNullOrEmpty(message.MessageId))
        {
            lock (syncLock) trackedIds.Add(message.MessageId);
            // This is not awaited, so SendAsync returns once the sent copy is saved.
            _ = DeduplicateSentLaterAsync(message.MessageId);
        }
        return result;
    }

    public async Task<FolderSyncResult> SyncFolderAsync(
        string folderId,
        uint cachedUidValidity,
        uint cachedHighestUid,
        IReadOnlyCollection<string>? cachedUnreadUids = null,
        int initialTake = 100,
        CancellationToken cancellationToken = default)
    {
        await EnsureConnectedAsync(cancellationToken);
        MailKit.IMailFolder folder = await imapClient.GetFolderAsync(folderId, cancellationToken);
        await folder.OpenAsync(FolderAccess.ReadOnly, cancellationToken);

        uint observedUidValidity = folder.UidValidity;
        // UIDNEXT is "the next UID that will be assigned". Subtract 1 to get the
        // actual top of mailbox. 0 means the server didn't advertise UIDNEXT
        // (rare; fall back to the cached value so the sync is a no-op).
        uint currentHighestUid = folder.UidNext.HasValue ? folder.UidNext.Value.Id : 0u;
        uint mailboxTopUid = currentHighestUid > 0 ? currentHighestUid - 1 : cachedHighestUid;

        // Only a real UIDVALIDITY change invalidates what the caller already holds;
        // a first sync (cached uidValidity == 0) just fetches the most recent
        // initialTake messages. On the steady-state path we ask the server for
        // the tail [cachedHighestUid+1 .. UIDNEXT).
        bool invalidatePrevious =
            cachedUidValidity != 0 &&
            cachedUidValidity != observedUidValidity;
        // Unlike invalidatePrevious, this is also true on a first sync. Both cases fetch the
        // recent window, but only a real UIDVALIDITY change tells the caller to drop its cached
        // data.
        bool isFirstSyncOrReset =
            cachedUidValidity == 0 ||
            cachedUidValidity != observedUidValidity;

        const MessageSummaryItems summaryItems = MessageSummaryItems.Envelope | MessageSummaryItems.Flags | MessageSummaryItems.References | MessageSummaryItems.UniqueId;

        IList<IMessageSummary> summaries;
        if (isFirstSyncOrReset)
        {
            int total = folder.Count;
            if (total == 0)
            {
                summaries = Array.Empty<IMessageSummary>();
            }
            else
            {
                // Fetch is by index, not UID. For example, 250 messages with initialTake 100 gives
                // indexes 150..249, while 40 messages gives 0..39.
                int take = Math.Max(0, total - initialTake);
                summaries = await folder.FetchAsync(take, total - 1, summaryItems, HeaderNames, cancellationToken);
            }
        }
        else if (mailboxTopUid > cachedHighestUid)
        {
            // Range [cachedHighestUid+1 .. *] — mailKit treats UniqueIdRange.Max=UniqueId.MaxValue
            // as "the end of the mailbox", so we don't need to know UIDNEXT to the digit.
            var range = new UniqueIdRange(new UniqueId(cachedHighestUid + 1), UniqueId.MaxValue);
            // For example, with a cached highest UID of 500 and UIDNEXT 505, the top is 504, so
            // UIDs 501 to the end are fetched.
            summaries = await folder.FetchAsync(range, summaryItems, HeaderNames, cancellationToken);
        }
        else
        {
            // The top UID is at or below the cursor, so nothing is fetched; cursor resolution
            // still runs with an empty list.
            summaries = Array.Empty<IMessageSummary>();
        }

        var newMessages = new List<MailMessage>(summaries.Count);
        var fetchedUids = new List<uint>(summaries.Count);
        foreach (IMessageSummary summary in summaries)
        {
            newMessages.Add(ToMailMessage(summary, folderId));
            fetchedUids.Add(summary.UniqueId.Id);
        }

        // SyncCursor applies the cursor rule from the previous cursor, the mailbox top as a
        // fallback, the fetched UIDs and the invalidation flag.
        uint nextHighestUid = SyncCursor.ResolveHighestSeen(
            previousUid: cachedHighestUid,
            fallback: mailboxTopUid,
            fetchedUids: fetchedUids,
            isInvalidated: invalidatePrevious);

        // Read state is refreshed on the same folder, which is still open read-only, using the
        // caller's cached unread UIDs.
        IReadOnlyList<string> newlyReadUids = await RefetchSeenAsync(folder, cachedUnreadUids, invalidatePrevious, cancellationToken);
        return new FolderSyncResult
        {
            UidValidity = observedUidValidity,
            HighestUid = nextHighestUid,
            InvalidatePrevious = invalidatePrevious,
            NewMessages = newMessages,
            NewlyReadUids = newlyReadUids
        };
    }

    public async Task<bool> RemoveSentCopyAsync(string messageId, CancellationToken cancellationToken = default)
    {
        await EnsureConnectedAsync(CancellationToken.None);
        MailKit.IMailFolder? sentFolder = await FindSentFolderAsync(CancellationToken.None);
        // If no Sent folder is found, this counts as success because there is nothing to remove.
        if (sentFolder is null) return true;

        await sentFolder.OpenAsync(FolderAccess.ReadWrite, CancellationToken.None);
        // Only the last 100 messages by index are searched. For example, Count 250 gives 150..249
        // and Count 30 gives 0..29.
        int start = Math.Max(0, sentFolder.Count - 100);
        int end = sentFolder.Count - 1;
        // An empty folder gives end -1, so it returns false before fetching.
        if (end < 0) return false;

        IList<IMessageSummary> recent = await sentFolder.FetchAsync(
            start, end, MessageSummaryItems.Envelope | MessageSummaryItems.UniqueId,
            CancellationToken.None);
        IMessageSummary? matchedSummary = null;
        (string Subject, string FromAddress) myKey = default;
        foreach (IMessageSummary x in recent)
        {
            if ((x.Envelope?.MessageId ?? string.Empty) == messageId)
            {
                matchedSummary = x;
                myKey = (x.Envelope?.Subject ?? string.Empty, x.Envelope?.From?.Mailboxes.FirstOrDefault()?.Address ?? string.Empty);
                break;
            }
        }
        if (matchedSummary is null) return false;

        // The copy is deleted only if another message in the window has a different Message-ID but
        // the same subject (exact match) and the same first From address (ignoring case).
        // Otherwise the copy stays and false is returned.
        if (!recent.Any(x => (x.Envelope?.MessageId ?? string.Empty) != messageId
            && string.Equals(x.Envelope?.Subject ?? string.Empty, myKey.Subject, StringComparison.Ordinal)
            && string.Equals(x.Envelope?.From?.Mailboxes.FirstOrDefault()?.Address ?? string.Empty, myKey.FromAddress, StringComparison.OrdinalIgnoreCase))) return false;

        await sentFolder.AddFlagsAsync(matchedSummary.UniqueId, MessageFlags.Deleted, silent: true, CancellationToken.None);
        // When UID EXPUNGE is not supported, plain EXPUNGE removes every message in the folder
        // flagged Deleted, not only this one.
        try { await sentFolder.ExpungeAsync(new[] { matchedSummary.UniqueId }, CancellationToken.None); }
        catch (NotSupportedException)
        {
            await sentFolder.ExpungeAsync(CancellationToken.None);
        }
        return true;
    }
}
