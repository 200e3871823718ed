/*
 * Pulls message summaries from an IMAP folder into sync results and can remove a duplicated copy
 * from the server's sent folder. SyncFolderAsync compares the caller's cached UIDVALIDITY and
 * highest UID with the folder's current values. It then fetches either a fresh window of the
 * newest messages or only UIDs above the cursor. It returns new messages, a confirmed cursor and
 * UIDs that are now read. DeleteSentCopyAsync opens the sent folder read-write and expunges one
 * matching message.
 */
using System.Runtime.CompilerServices;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Search;
using MailKit.Security;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;
using DrasaVan.Core.Sync;

namespace DrasaVan.Providers.Mail.Imap;

/// <summary>
/// IMAP4 client-backed mail provider. Mirrors mailbox folders into the
/// local database and can delete on the server.
/// </summary>
public sealed partial class ImapMailProvider : IMailProvider, IAsyncDisposable
{
    // Summary items needed to build a MailMessage without a body fetch,
    // plus Flags so we can decide read/unread from the same response.
    private const MessageSummaryItems SyncSummaryItems = MessageSummaryItems.Envelope | MessageSummaryItems.Flags | MessageSummaryItems.References
            | MessageSummaryItems.UniqueId;

    public async Task<FolderSyncResult> SyncFolderAsync(string folderId, uint cachedHighestUid, uint cachedUidValidity, int initialTake, IReadOnlyCollection<string> cachedUnreadUids, CancellationToken cancellationToken)
    {
        await EnsureConnectedAsync(cancellationToken);
        var folder = await _client.GetFolderAsync(folderId, cancellationToken);
        await folder.OpenAsync(FolderAccess.ReadOnly, cancellationToken);

        var currentValidity = folder.UidValidity;
        var nextUid = folder.UidNext?.Id ?? 0u;
        // UIDNEXT minus one is treated as the server's highest UID: UidNext 501 gives 500. When
        // UIDNEXT is absent, nextUid is 0 and the cached value is kept.
        var highestUid = nextUid > 0 ? nextUid - 1 : cachedHighestUid;

        // Invalidate the cursor entirely when UIDVALIDITY has changed —
        // every UID from this folder was reassigned, so the cached rows
        // must be discarded and re-seeded, not appended to.
        var fullResync = cachedUidValidity != 0 && cachedUidValidity != currentValidity;

        IList<IMessageSummary> summaries;
        // A zero cached validity means no earlier sync. That case and a changed validity both seed
        // by sequence index rather than by UID, because cached UIDs are meaningless there.
        if (cachedUidValidity == 0 || cachedUidValidity != currentValidity)
        {
            var count = folder.Count;
            if (count == 0)
            {
                summaries = [];
            }
            else
            {
                // Indices are zero-based, so the newest initialTake messages are taken. For
                // example, count 120 and initialTake 50 gives 70..119, and count 30 gives 0..29.
                var from = Math.Max(0, count - initialTake);
                var to = count - 1;
                summaries = await folder.FetchAsync(from, to, SyncSummaryItems, SummaryHeaders, cancellationToken);
            }
        }
        else if (highestUid > cachedHighestUid)
        {
            // Only UIDs strictly above the cached cursor are requested, up to the highest possible
            // UID.
            var range = new UniqueIdRange(new UniqueId(cachedHighestUid + 1), UniqueId.MaxValue);
            summaries = await folder.FetchAsync(range, SyncSummaryItems, SummaryHeaders, cancellationToken);
        }
        else
        {
            summaries = [];
        }

        var newMessages = new List<MailMessage>(summaries.Count);
        var fetchedUids = new List<uint>(summaries.Count);
        foreach (var summary in summaries)
        {
            newMessages.Add(ToMailMessage(summary, folderId));
            fetchedUids.Add(summary.UniqueId.Id);
        }

        // The cursor passed back is computed from the UIDs actually fetched rather than taken from
        // highestUid directly, together with the resync flag.
        var confirmedHighestUid = CursorAdvance.Compute(cachedHighestUid, highestUid, fetchedUids, fullResync);

        // Cached unread UIDs are rechecked so messages read elsewhere can be reported in
        // NewlyReadUids.
        var nowSeenUids = await RefetchSeenAsync(folder, cachedUnreadUids, fullResync, cancellationToken);

        return new FolderSyncResult
        {
            UidValidity = currentValidity,
            HighestUid = confirmedHighestUid,
            InvalidatePrevious = fullResync,
            NewMessages = newMessages,
            NewlyReadUids = nowSeenUids,
        };
    }

    public async Task<bool> DeleteSentCopyAsync(string messageId)
    {
        await EnsureConnectedAsync(CancellationToken.None);
        var sent = await FindSentFolderAsync(CancellationToken.None);
        if (sent == null) return true;

        await sent.OpenAsync(FolderAccess.ReadWrite, CancellationToken.None);

        // Only the last 100 messages by index are searched. An empty folder gives to = -1 and
        // returns false.
        var from = Math.Max(0, sent.Count - 100);
        var to = sent.Count - 1;
        if (to < 0) return false;

        var summaries = await sent.FetchAsync(from, to, MessageSummaryItems.Envelope | MessageSummaryItems.UniqueId, CancellationToken.None);

        IMessageSummary? match = null;
        (string Subject, string From) key = default;
        foreach (var summary in summaries)
        {
            if ((summary.Envelope?.MessageId ?? StringDecoder.Decode(new byte[0], new byte[] { 175, 138, 71, 246, 1, 13, 137, 5, 44, 107, 38, 142, 121, 101, 199, 85 })) != messageId)
                continue;

            match = summary;
            key = (
                summary.Envelope?.Subject ?? StringDecoder.Decode(new byte[0], new byte[] { 125, 158, 233, 245, 238, 237, 194, 23, 176, 13, 0, 153, 134, 61, 149, 41 }),
                summary.Envelope?.From?.Mailboxes.FirstOrDefault()?.Address ?? StringDecoder.Decode(new byte[0], new byte[] { 185, 193, 79, 128, 174, 35, 92, 8, 51, 220, 24, 176, 194, 3, 241, 251 }));
            break;
        }

        if (match == null) return false;

        // The match is deleted only if the same window holds another message with the same subject
        // and first sender address but a different Message-Id, so a lone copy is kept.
        if (!summaries.Any(s => s.Envelope?.MessageId != messageId
                && s.Envelope?.Subject == key.Subject
                && s.Envelope?.From?.Mailboxes.FirstOrDefault()?.Address == key.From))
            return false;

        // The true argument makes the flag change silent, so the server sends no flag update back.
        await sent.AddFlagsAsync(match.UniqueId, MessageFlags.Deleted, true, CancellationToken.None);

        try
        {
            // UID-scoped expunge needs the UIDPLUS extension.
            await sent.ExpungeAsync(new[] { match.UniqueId }, CancellationToken.None);
        }
        catch (NotSupportedException)
        {
            // Without UIDPLUS, a plain expunge removes every message in the folder flagged
            // Deleted, not only the match.
            await sent.ExpungeAsync(CancellationToken.None);
        }

        return true;
    }
}
