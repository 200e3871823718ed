/*
 * The per-account server contract: listing folders, incremental folder sync, fetching by id,
 * changing flags, deleting and moving, sending, and saving drafts. A factory builds one provider
 * for each MailAccount.
 */
using DrasaVan.Core.Models;

namespace DrasaVan.Core.Abstractions;

/// <summary>One account's mail server. Message ids are the provider's ids (IMAP UIDs).</summary>
public interface IMailProvider : IAsyncDisposable
{
    Task ConnectAsync(CancellationToken ct = default);
    Task DisconnectAsync(CancellationToken ct = default);
    Task<IReadOnlyList<MailFolder>> GetFoldersAsync(CancellationToken ct = default);
    /// <summary>
    /// Takes the cursor the cache keeps (UID validity and highest UID) plus the cached unread UIDs.
    /// initialTake defaults to 100 messages.
    /// </summary>
    Task<FolderSyncResult> SyncFolderAsync(string folderId, uint cachedUidValidity, uint cachedHighestUid,
        IReadOnlyCollection<string>? cachedUnreadUids = null, int initialTake = 100, CancellationToken ct = default);
    Task<IReadOnlyList<string>> GetRecentIdsAsync(string folderId, int count, CancellationToken ct = default);
    Task<IReadOnlyList<string>> GetUnreadIdsAsync(string folderId, int max, CancellationToken ct = default);
    Task<IReadOnlyList<MailMessage>> GetMessagesByIdsAsync(string folderId, IReadOnlyCollection<string> messageIds, CancellationToken ct = default);
    Task<MailMessage?> GetMessageAsync(string folderId, string messageId, bool loadAttachments = false, CancellationToken ct = default);
    Task MarkAsReadAsync(string folderId, string messageId, bool isRead, CancellationToken ct = default);
    /// <summary>
    /// Unlike MarkAsReadAsync, it returns a count.
    /// </summary>
    Task<int> MarkAllAsync(string folderId, bool isRead, CancellationToken ct = default);
    Task DeleteMessageAsync(string folderId, string messageId, CancellationToken ct = default);
    Task MoveMessageAsync(string folderId, string messageId, string destFolderId, CancellationToken ct = default);
    Task<MailSendResult> SendAsync(MailDraft draft, CancellationToken ct = default);
    /// <summary>
    /// Returns a DraftSaveResult whose Uid may be null and which can carry Bcc addresses beside the
    /// backend it saved to.
    /// </summary>
    Task<DraftSaveResult> SaveDraftAsync(MailDraft draft, CancellationToken ct = default);
}

/// <summary>Creates the provider that serves an account.</summary>
public interface IMailProviderFactory
{
    /// <summary>
    /// Returns one provider per account; the provider is IAsyncDisposable.
    /// </summary>
    IMailProvider Create(MailAccount account);
}
