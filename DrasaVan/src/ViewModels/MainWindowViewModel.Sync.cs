/*
 * Brings one folder's cache up to date. The stored UID state and cached unread UIDs go to the
 * provider, its delta is written back, and then recent IDs are fetched best-effort. Returns
 * whether the cache was reset, the new-message count and the UIDs that became read.
 */
using DrasaVan.Core.Abstractions;

namespace DrasaVan.ViewModels;

public partial class MainWindowViewModel
{
    /// <summary>
    /// 指定フォルダの差分同期を行い、結果を SQLite キャッシュに保存する。
    /// </summary>
    /// <returns>キャッシュ無効化の有無・新着件数・既読になった UID 一覧。</returns>
    private async Task<(bool InvalidatePrevious, int NewCount, IReadOnlyList<string> NewlyReadUids)> SyncFolderDeltaAsync(
        AccountViewModel account,
        string folderId)
    {
        string accountId = account.Account.Id;

        // ① フォルダ状態をキャッシュから取得
        FolderCacheState state = await _cache.GetFolderStateAsync(accountId, folderId);
        IReadOnlyList<string> cachedUnreadUids = await _cache.GetUnreadUidsAsync(accountId, folderId);

        // ② サーバーと差分同期
        FolderSyncResult delta = await account.UseProviderAsync(provider =>
            provider.SyncFolderAsync(folderId, state.UidValidity, state.HighestUid, cachedUnreadUids));

        // ③ キャッシュ整合性チェック
        if (delta.InvalidatePrevious)
        {
            // Clearing comes before the upsert, so this sync's new messages survive the reset.
            await _cache.ClearFolderAsync(accountId, folderId);
        }

        // ④ 新着をキャッシュに追加
        if (delta.NewMessages.Count > 0)
            await _cache.UpsertMessagesAsync(accountId, folderId, delta.NewMessages);

        // ⑤ 既読フラグをキャッシュに反映（失敗しても続行）
        foreach (string uid in delta.NewlyReadUids)
        {
            // Each UID has its own try, so one failed update doesn't skip the rest.
            try
            {
                await _cache.UpdateFlagsAsync(accountId, folderId, uid, true, false);
            }
            catch
            {
            }
        }

        // ⑥ 新しい状態を保存
        await _cache.SetFolderStateAsync(
            accountId, folderId, delta.UidValidity, delta.HighestUid);

        // ⑦ 未取得メッセージを取得（失敗しても続行）
        try
        {
            // Runs after the folder state is saved, so a failure here leaves the delta already
            // stored.
            IReadOnlyList<string> pendingUids = await account.UseProviderAsync(provider =>
                provider.GetRecentIdsAsync(folderId, LiveListingLimit));
            if (pendingUids.Count > 0)
                await FetchPendingMessagesAsync(account, folderId, pendingUids, CancellationToken.None);
        }
        catch
        {
        }

        // NewCount counts only the delta's messages, not those fetched by
        // FetchPendingMessagesAsync.
        return (delta.InvalidatePrevious, delta.NewMessages.Count, delta.NewlyReadUids);
    }
}
