/*
 * Carries out mail operations for the main window: it refreshes folder lists from the server or
 * the local cache, rebuilds the aggregate folders, marks messages read, loads full messages, reads
 * and searches cached messages, and deletes or moves the selected message. Every server call goes
 * through the account's UseProviderAsync, and every local copy lives in _cache. Writes that change
 * the server run before any local change, so a failed server call leaves the view and the cache as
 * they were. Where a step touches view lists, it either runs on the WPF dispatcher or is handed to
 * UiThread.Invoke.
 */
using System;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Cysharp.Text;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using DrasaVan.Localization;

namespace DrasaVan.ViewModels;

public partial class MainWindowViewModel : ObservableObject, IDisposable
{
    /// <summary>
    /// Loads the folders of every non-aggregate account in parallel, then merges each account's
    /// list and rebuilds the aggregate folders last, because the aggregate falls back to each
    /// account's already merged folders.
    /// </summary>
    public async Task RefreshAllFoldersAsync(bool fromCache = false)
    {
        var targets = Accounts.Where(a => !a.IsAggregate).ToList();

        var results = await Task.WhenAll(targets.Select(async account =>
        {
            try
            {
                var folders = fromCache
                    ? await _cache.GetFoldersAsync(account.Account.Id)
                    : await account.UseProviderAsync(p => p.GetFoldersAsync());
                // An empty server answer is not written to the cache, so a blank result never
                // overwrites cached folders.
                if (!fromCache && folders.Count > 0)
                    await _cache.SetFoldersAsync(account.Account.Id, folders);
                return (account.Account.Id, folders);
            }
            catch (Exception ex)
            {
                // Any failure, from the cache or the server, yields an empty list for that
                // account, so one broken account never fails the whole refresh and its merge sees
                // no fresh data; the status line tells of it.
                StatusText = DescribeLoadError(ex, Strings.Main_Error_FolderRefresh);
                return (account.Account.Id, (IReadOnlyList<MailFolder>)Array.Empty<MailFolder>());
            }
        }));

        // Keys are account ids, so two accounts with the same id would make ToDictionary throw.
        var perAccount = results.ToDictionary(r => r.Item1, r => r.Item2);
        foreach (var account in targets)
            MergeAccountFolders(account, perAccount);

        UpdateAggregateFolders(perAccount);
    }

    /// <summary>
    /// Aggregate folders depend on the merged real-account lists; accounts
    /// without fresh data fall back to the folders they already show.
    /// </summary>
    private void UpdateAggregateFolders(Dictionary<string, IReadOnlyList<MailFolder>> perAccount)
    {
        // Uses the fresh list when it holds at least one folder, and otherwise the folders the
        // account already shows; for example, an account whose refresh failed and returned an
        // empty list keeps its current folders.
        IReadOnlyList<MailFolder> FoldersOf(AccountViewModel a) =>
            perAccount.TryGetValue(a.Account.Id, out var f) && f.Count > 0
                ? f
                : a.Folders.Select(x => x.Folder).ToList();

        IEnumerable<(AccountViewModel, MailFolder)> AccountFolders(AccountViewModel a) =>
            FoldersOf(a).Select(folder => (a, folder));

        // Holds every (account, folder) pair of all real accounts, not only inboxes. The sequence
        // is not materialized, so it is evaluated again each time it is read.
        AggregateFolder.MergableInboxFolders =
            Accounts.Where(a => !a.IsAggregate).SelectMany(AccountFolders);
        // Built from the sequence above, keeping only the Archive folders.
        MergedArchiveFolder.MergableFolders = AggregateFolder.MergableInboxFolders
            .Where(t => t.Item2.Kind == MailFolderKind.Archive);
    }

    /// <summary>
    /// Refreshes one account straight from the server without writing the cache. The merge and the
    /// default selection run on the dispatcher, and when there is no Application.Current, neither
    /// runs.
    /// </summary>
    public async Task RefreshAccountFoldersAsync(AccountViewModel account)
    {
        try
        {
            var fresh = await account.UseProviderAsync(p => p.GetFoldersAsync());
            var perAccount = new Dictionary<string, IReadOnlyList<MailFolder>> { [account.Account.Id] = fresh };
            Application.Current?.Dispatcher.Invoke(() =>
            {
                MergeAccountFolders(account, perAccount);
                // When nothing is selected yet, selects the account's Inbox, or its first folder
                // if it has no Inbox.
                if (SelectedFolder == null && account.Folders.Count > 0)
                    SelectedFolder = account.Folders.FirstOrDefault(f => f.Kind == MailFolderKind.Inbox)
                                     ?? account.Folders.FirstOrDefault();
            });
        }
        catch (Exception ex)
        {
            // Unlike the bulk refresh, this reports the raw exception message.
            Application.Current?.Dispatcher.Invoke(() => StatusText = ZString.Format(Strings.Main_Error_FolderRefresh, ex.Message));
        }
    }

    /// <summary>
    /// Marks whole folders read or unread on the server in parallel. A server failure marks that
    /// pair as not ok and skips its cache update. A cache failure still counts as success, because
    /// the server already changed.
    /// </summary>
    public async Task SetMessagesReadAsync(IReadOnlyList<(AccountViewModel account, string folderId)> items, bool isRead)
    {
        var results = await Task.WhenAll(items.Select(async src =>
        {
            int marked;
            try
            {
                marked = await src.account.UseProviderAsync(p => p.MarkAllAsync(src.folderId, isRead));
            }
            catch
            {
                return (src, marked: 0, ok: false);
            }
            try
            {
                await _cache.UpdateAllFlagsAsync(src.account.Account.Id, src.folderId, isRead);
            }
            catch { /* local-only update; failure here doesn't affect server state */ }
            return (src, marked, ok: true);
        }));

        var succeeded = results.Where(r => r.ok).Select(r => r.src).ToList();

        // Only messages whose account and folder both match a succeeded pair take the new state;
        // messages with no source account are skipped.
        foreach (var mv in Messages)
        {
            if (mv.SourceAccount == null) continue;
            if (succeeded.Any(t => t.account.Account.Id == mv.SourceAccount.Account.Id && t.folderId == mv.Message.FolderId))
                mv.IsRead = isRead;
        }

        var folders = Accounts.Where(a => !a.IsAggregate).SelectMany(a => a.Folders, (a, f) => (a, f.Folder));
        foreach (var entry in folders)
        {
            // Unread counts are set to zero only when marking read; marking unread leaves the
            // counts as they are.
            if (isRead && succeeded.Any(t => t.account.Account.Id == entry.Item1.Account.Id && t.folderId == entry.Item2.Id))
                entry.Item2.UnreadCount = 0;
        }
    }

    private void RemoveMessagesById(string accountId, string folderId, string messageId)
    {
        void Apply()
        {
            // Walks backwards so that RemoveAt never shifts an index that is still to be visited,
            // and removes every match, including duplicates.
            for (int i = Messages.Count - 1; i >= 0; i--)
            {
                var vm = Messages[i];
                if (vm.SourceAccount?.Account.Id == accountId
                    && vm.Message.FolderId == folderId
                    && vm.Message.Id == messageId)
                {
                    Messages.RemoveAt(i);
                }
            }
        }
        UiThread.Invoke(Apply);
    }

    public async Task MarkAsReadAsync(MessageViewModel vm, bool isRead)
    {
        // Without a source account or a uid there is nothing to address on the server.
        if (vm.SourceAccount == null || string.IsNullOrEmpty(vm.Uid)) return;

        var folderId = vm.Message.FolderId;
        var uid = vm.Uid;
        var account = vm.SourceAccount;

        // If the server call throws, the view model, the cache and the count are all left
        // unchanged.
        await account.UseProviderAsync(p => p.MarkAsReadAsync(folderId, uid, isRead));
        vm.IsRead = isRead;
        // Passes the message's current flagged state, so the cache write keeps that flag as it is.
        await _cache.UpdateFlagsAsync(account.Account.Id, folderId, uid, isRead, vm.Message.IsFlagged);

        // Moves the folder's unread counter by one; for example, 5 becomes 4 when marking read and
        // 6 when marking unread.
        if (_folderIndex.TryGetValue((account.Account.Id, folderId), out var folder))
        {
            if (isRead) folder.Folder.UnreadCount--;
            else folder.Folder.UnreadCount++;
        }
    }

    public async Task<(MailMessage Msg, AccountViewModel Account)?> LoadFullMessageAsync(MessageViewModel vm)
    {
        // Returns null when there is no source account or no uid, although the fetch below
        // addresses the message by its Id.
        if (vm.SourceAccount == null || string.IsNullOrEmpty(vm.Uid)) return null;

        var m = vm.Message;
        var account = vm.SourceAccount;

        var full = await account.UseProviderAsync(p => p.GetMessageAsync(m.FolderId, m.Id, true));

        return (full, account);
    }

    /// <summary>
    /// Finds the real account with the given id; an unknown id gives an already completed task
    /// whose result is null.
    /// </summary>
    private Task<MailMessage?> FetchFullMessageAsync(string accountId, string folderId, string uid, CancellationToken cancellationToken)
    {
        var account = Accounts.FirstOrDefault(a =>
            !a.IsAggregate && a.Account.Id == accountId);
        if (account == null)
            return Task.FromResult<MailMessage?>(null);

        return account.UseProviderAsync(p => p.GetMessageAsync(folderId, uid, false, cancellationToken));
    }

    #region Lazy-loaded children
    /// <summary>
    /// Reads only from the cache. For an aggregate folder, up to take messages come from each
    /// source folder and are concatenated in source order without sorting or trimming, so 3 sources
    /// with take 50 can yield 150.
    /// </summary>
    public async Task<IEnumerable<(MailMessage Message, AccountViewModel Account)>> FetchMessagesAsync(FolderViewModel folder, int take)
    {
        if (folder is AggregateFolderViewModel aggregate)
        {
            var merged = await Task.WhenAll(aggregate.MergableFolders.Select(async src =>
            {
                var list = await _cache.GetMessagesAsync(src.Item1.Account.Id, src.Item2.Id, 0, take);
                return list.Select(m => (m, src.Item1));
            }));
            return merged.SelectMany(r => r);
        }

        var messages = await _cache.GetMessagesAsync(folder.Account.Account.Id, folder.Folder.Id, 0, take);
        return messages.Select(m => (m, folder.Account));
    }
    #endregion

    /// <summary>
    /// Search the cached messages of <paramref name="folder"/>; an aggregate
    /// folder searches each of its merged source folders. Empty queries
    /// return nothing.
    /// </summary>
    public async Task<IEnumerable<(MailMessage Message, AccountViewModel Account)>> SearchMessagesAsync(
        FolderViewModel folder, string? q)
    {
        // A null folder, or a null or empty query, returns an empty result without touching the
        // cache.
        if (folder == null || q is not { Length: > 0 })
            return Enumerable.Empty<(MailMessage, AccountViewModel)>();

        if (folder is AggregateFolderViewModel aggregate)
        {
            var merged = await Task.WhenAll(aggregate.MergableFolders.Select(async src =>
            {
                // SearchResultLimit applies to each source folder separately, so the merged result
                // can exceed it.
                var found = await _cache.SearchMessagesAsync(src.Item1.Account.Id, src.Item2.Id, q, SearchResultLimit);
                return found.Select(m => (m, src.Item1));
            }));
            return merged.SelectMany(r => r);
        }

        var matches = await _cache.SearchMessagesAsync(folder.Account.Account.Id, folder.Folder.Id, q, SearchResultLimit);
        return matches.Select(m => (m, folder.Account));
    }

    #region Commands
    [RelayCommand(CanExecute = nameof(CanDeleteMessage))]
    public async Task DeleteSelectedMessageAsync()
    {
        if (SelectedMessage?.SourceAccount == null) return;

        // The ids are copied into locals before any await, so later steps still refer to this
        // message even if the selection changes.
        var account = SelectedMessage.SourceAccount;
        var srcFolderId = SelectedMessage.Message.FolderId;
        var uid = SelectedMessage.Uid;
        // With a trash folder the message is moved there; accounts without one, or messages
        // already in trash, are deleted outright on the server.
        var trashFolder = account.Folders.FirstOrDefault(f => f.Kind == MailFolderKind.Trash)?.Folder;

        if (trashFolder == null || trashFolder.Id == srcFolderId)
        {
            await account.UseProviderAsync(m => m.DeleteMessageAsync(srcFolderId, uid));
        }
        else
        {
            await account.UseProviderAsync(m => m.MoveMessageAsync(srcFolderId, uid, trashFolder.Id));
        }
        // Drops the message locally only after the server call has completed without throwing.
        await ForgetMessageAsync(account, srcFolderId, uid);
    }

    [RelayCommand(CanExecute = nameof(CanDeleteMessage))]
    public async Task MoveSelectedMessageToFolderAsync(FolderViewModel? dest)
    {
        // A null destination makes this a no-op. The move uses the destination's folder id on the
        // source account's provider.
        if (SelectedMessage?.SourceAccount == null || dest == null) return;

        var account = SelectedMessage.SourceAccount;
        var srcFolderId = SelectedMessage.Message.FolderId;
        var uid = SelectedMessage.Uid;

        await account.UseProviderAsync(m => m.MoveMessageAsync(srcFolderId, uid, dest.Folder.Id));
        await ForgetMessageAsync(account, srcFolderId, uid);
    }

    [RelayCommand(CanExecute = nameof(CanDeleteMessage))]
    public async Task MoveSelectedMessageToKindAsync(MailFolderKind kind)
    {
        if (SelectedMessage?.SourceAccount == null) return;

        var account = SelectedMessage.SourceAccount;
        var srcFolderId = SelectedMessage.Message.FolderId;
        var uid = SelectedMessage.Uid;
        // Picks the first non-aggregate folder of the requested kind; if the account has none,
        // nothing is sent to the server.
        var dest = account.Folders.FirstOrDefault(f => f is not AggregateFolderViewModel && f.Kind == kind);
        if (dest == null) return;

        await account.UseProviderAsync(m => m.MoveMessageAsync(srcFolderId, uid, dest.Folder.Id));
        await ForgetMessageAsync(account, srcFolderId, uid);
    }
    #endregion
}
