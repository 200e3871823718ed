/*
 * Loads a folder from cache, then syncs it with the server.
 */
namespace DrasaVan.ViewModels;

public partial class MainWindowViewModel
{
    /// <summary>
    /// フォルダのメッセージをキャッシュから読み込み、選択が変わっていなければサーバーと同期する。
    /// </summary>
    private async Task LoadFolderMessagesAsync(FolderViewModel folder, int token)
    {
        await LoadFromCacheAsync(folder, token);

        // Stops before syncing when _loadSeq no longer equals this call's token.
        if (token != _loadSeq) return;

        await SyncSelectedFolderAsync(folder, token);
    }
}
