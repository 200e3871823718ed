/*
 * Reads message UIDs and changes the Seen flag on an IMAP server through MailKit. Every public
 * method first calls EnsureConnectedAsync and then, except the folder listing, resolves a folder
 * by its full name and opens it: read-only for queries, read-write for flag changes. UIDs leave as
 * strings from UniqueId.ToString, and MarkAsReadAsync parses them back with UniqueId.TryParse.
 */
using MailKit;
using MailKit.Search;
using DrasaVan.Core.Abstractions;

namespace DrasaVan.Providers.Mail.Imap;

public sealed partial class ImapMailProvider : IMailProvider, IAsyncDisposable
{
    /// <summary>
    /// Returns the UIDs of the newest <paramref name="count"/> messages in a folder
    /// without fetching headers or bodies.
    /// </summary>
    public async Task<IReadOnlyList<string>> GetRecentIdsAsync(string folderId, int count, CancellationToken cancellationToken)
    {
        if (count <= 0) return Array.Empty<string>();
        await EnsureConnectedAsync(cancellationToken);
        var imapFolder = await imapClient.GetFolderAsync(folderId, cancellationToken);
        await imapFolder.OpenAsync(FolderAccess.ReadOnly, cancellationToken);
        var total = imapFolder.Count;
        if (total == 0) return Array.Empty<string>();
        // Indices are zero-based and the range is inclusive. With 50 messages and count 10, start
        // is 40 and indices 40 to 49 are fetched. With count 80, start clamps to 0 and all 50 are
        // fetched.
        var start = Math.Max(0, total - count);
        var summaries = await imapFolder.FetchAsync(start, total - 1, MessageSummaryItems.UniqueId, cancellationToken);
        return summaries.Select(summary => summary.UniqueId.ToString()).ToList();
    }

    /// <summary>
    /// Returns up to <paramref name="max"/> UIDs of unread messages in a folder, highest UID first.
    /// </summary>
    public async Task<IReadOnlyList<string>> GetUnreadIdsAsync(string folderId, int max, CancellationToken cancellationToken)
    {
        if (max <= 0) return Array.Empty<string>();
        await EnsureConnectedAsync(cancellationToken);
        var imapFolder = await imapClient.GetFolderAsync(folderId, cancellationToken);
        // An already open folder is reused with whatever access mode it was opened in.
        if (!imapFolder.IsOpen) await imapFolder.OpenAsync(FolderAccess.ReadOnly, cancellationToken);
        var uids = await imapFolder.SearchAsync(SearchQuery.NotSeen, cancellationToken);
        // Sorting on the numeric Id puts the highest UIDs first. For UIDs 5, 12 and 9 with max 2,
        // the result is "12" and "9".
        return uids.OrderByDescending(uid => uid.Id).Take(max).Select(uid => uid.ToString()).ToList();
    }

    public async Task<IList<IMailFolder>> ListAllFoldersAsync(CancellationToken cancellationToken)
    {
        await EnsureConnectedAsync(cancellationToken);
        // Only the first personal namespace is listed. Passing false returns all folders, not just
        // subscribed ones.
        return await imapClient.GetFoldersAsync(imapClient.PersonalNamespaces[0], false, cancellationToken);
    }

    public async Task<int> MarkAllAsync(string folderId, bool isRead, CancellationToken cancellationToken)
    {
        await EnsureConnectedAsync(cancellationToken);
        var imapFolder = await imapClient.GetFolderAsync(folderId, cancellationToken);
        await imapFolder.OpenAsync(FolderAccess.ReadWrite, cancellationToken);
        // Only messages whose state will change are searched, so the returned count is the number
        // actually changed. Marking read looks for unseen messages.
        var query = isRead ? SearchQuery.NotSeen : SearchQuery.Seen;
        var uids = await imapFolder.SearchAsync(query, cancellationToken);
        if (uids.Count <= 0) return 0;
        if (isRead) await imapFolder.AddFlagsAsync(uids, MessageFlags.Seen, true, cancellationToken);
        else await imapFolder.RemoveFlagsAsync(uids, MessageFlags.Seen, true, cancellationToken);
        return uids.Count;
    }

    // -------- flags --------
    public async Task MarkAsReadAsync(string folderId, string messageId, bool isRead, CancellationToken cancellationToken)
    {
        await EnsureConnectedAsync(cancellationToken);
        // An unparsable id returns quietly, after the connection is already made.
        if (!UniqueId.TryParse(messageId, out var uid)) return;
        var imapFolder = await imapClient.GetFolderAsync(folderId, cancellationToken);
        await imapFolder.OpenAsync(FolderAccess.ReadWrite, cancellationToken);
        if (isRead) await imapFolder.AddFlagsAsync(uid, MessageFlags.Seen, true, cancellationToken);
        else await imapFolder.RemoveFlagsAsync(uid, MessageFlags.Seen, true, cancellationToken);
    }
}
