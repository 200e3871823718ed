/*
 * The mail cache's contract: folders, headers, bodies and per-folder sync state are read and
 * written by account id and folder id, and messages are addressed by the provider's UID string.
 * The folder state is the stored cursor that IMailProvider.SyncFolderAsync takes back as its
 * cached UID validity and highest UID. The thread-pin, thread-state and exclusion-rule members
 * hold the ball board's per-account data.
 */
using DrasaVan.Core.Models;
using DrasaVan.Core.Screening;
using DrasaVan.Core.Threading;

namespace DrasaVan.Core.Abstractions;

/// <summary>
/// The local store of folders, message headers, bodies, sync state, thread marks and exclusion
/// rules, keyed by account id and folder id.
/// </summary>
public interface IMailCache : IAsyncDisposable
{
    Task InitializeAsync(CancellationToken cancellationToken = default);

    Task<IReadOnlyList<MailFolder>> GetFoldersAsync(string accountId, CancellationToken cancellationToken = default);
    Task SetFoldersAsync(string accountId, IReadOnlyList<MailFolder> folders, CancellationToken cancellationToken = default);

    Task<FolderCacheState> GetFolderStateAsync(string accountId, string folderId, CancellationToken cancellationToken = default);
    /// <summary>
    /// The cursor is stored as unsigned integers while messages use string UIDs;
    /// SyncCursor.ResolveHighestSeen produces such a highest UID, and it never goes below the
    /// previous one unless the folder was invalidated.
    /// </summary>
    Task SetFolderStateAsync(string accountId, string folderId, uint uidValidity, uint highestUid, CancellationToken cancellationToken = default);
    Task ClearFolderAsync(string accountId, string folderId, CancellationToken cancellationToken = default);

    Task<int> CountAsync(string accountId, string folderId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Pages by skip and take; CountAsync gives the total for the same account and folder.
    /// </summary>
    Task<IReadOnlyList<MailMessage>> GetMessagesAsync(string accountId, string folderId, int skip, int take, CancellationToken cancellationToken = default);
    Task UpsertMessagesAsync(string accountId, string folderId, IEnumerable<MailMessage> messages, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<MailMessage>> SearchMessagesAsync(string accountId, string folderId, string query, int limit, CancellationToken cancellationToken = default);
    Task DeleteMessageAsync(string accountId, string folderId, string uid, CancellationToken cancellationToken = default);

    Task<IReadOnlyList<string>> GetUnreadUidsAsync(string accountId, string folderId, CancellationToken cancellationToken = default);
    Task<IReadOnlyCollection<string>> GetKnownUidsAsync(string accountId, string folderId, IReadOnlyCollection<string> uids, CancellationToken cancellationToken = default);
    Task UpdateFlagsAsync(string accountId, string folderId, string uid, bool isRead, bool isFlagged, CancellationToken cancellationToken = default);
    Task UpdateAllFlagsAsync(string accountId, string folderId, bool isRead, CancellationToken cancellationToken = default);

    Task<CachedMessageBody?> GetBodyAsync(string accountId, string folderId, string uid, CancellationToken cancellationToken = default);
    Task SetBodyAsync(string accountId, string folderId, string uid, string textBody, string htmlBody, IReadOnlyList<CachedAttachmentMeta>? attachments = null, BodyRisks? bodyRisks = null, CancellationToken cancellationToken = default);
    /// <summary>
    /// It takes no account id, so it looks a message up by folder and UID alone; the nullable
    /// result leaves room for no match.
    /// </summary>
    Task<string?> FindAccountIdAsync(string folderId, string uid, CancellationToken cancellationToken = default);
    /// <summary>
    /// Its UID list is capped by limit and is the input side of SetFetchedHeadersAsync, which
    /// writes one message's headers at a time.
    /// </summary>
    Task<IReadOnlyList<string>> GetUidsMissingHeadersAsync(string accountId, string folderId, int limit, CancellationToken cancellationToken = default);
    Task SetFetchedHeadersAsync(string accountId, string folderId, MailMessage message, CancellationToken cancellationToken = default);

    /// <summary>
    /// It searches by Message-ID across the whole account, not one folder, so the result can hold
    /// the same message from several folders. MailTreeBuilder.FlattenDFS keeps only the first copy
    /// of each Message-ID.
    /// </summary>
    Task<IReadOnlyList<MailMessage>> GetRelatedMessagesAsync(string accountId, IReadOnlyCollection<string> messageIds, int limit, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<MailMessage>> GetMessagesSinceAsync(string accountId, IReadOnlyCollection<MailFolderKind> kinds, DateTimeOffset since, int limit, CancellationToken cancellationToken = default);

    Task<IReadOnlyList<ThreadPin>> GetThreadPinsAsync(string accountId, CancellationToken cancellationToken = default);
    /// <summary>
    /// Each bool says whether its paired date is written, so a null date with the bool set differs
    /// from leaving that field unchanged.
    /// </summary>
    Task UpdateThreadStateAsync(string accountId, string threadRootId, bool replaceSettled, DateTimeOffset? newSettled, bool replaceSnoozed, DateTimeOffset? newSnoozed, CancellationToken cancellationToken = default);
    Task AddExcludedRuleAsync(string accountId, ExcludedRule rule, DateTimeOffset excludedAtUtc, CancellationToken cancellationToken = default);
    Task<IReadOnlyList<ExcludedRule>> GetExcludedRulesAsync(string accountId, CancellationToken cancellationToken = default);
    Task RemoveExcludedRuleAsync(string accountId, ExcludedRule rule, CancellationToken cancellationToken = default);
}
