/*
 * Reload paths of the main window view model: they load cached folders, templates, folder messages
 * and mail through async helpers, and report failures through StatusText. Cached folder results
 * are merged through the WPF dispatcher. Each folder reload carries a new value of _loadSeq.
 * Aggregate folders are expanded into their source account and folder pairs before a
 * missed-message scan.
 */
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Threading;
using Cysharp.Text;
using R3;
using DrasaVan.Localization;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.DependencyInjection;
using CommunityToolkit.Mvvm.Input;
using DrasaVan.Core.Models;
using ZLinq;

namespace DrasaVan.ViewModels;

public partial class MainWindowViewModel : ObservableObject, IDisposable
{
    private async Task LoadCachedFoldersAsync(AccountViewModel account)
    {
        try
        {
            var perAccount = await LoadFoldersAsync(account, fromCache: true);
            // With no current Application, the loaded folders are not merged, and no status is
            // set.
            if (Application.Current?.Dispatcher is { } dispatcher)
                await dispatcher.InvokeAsync(() => { MergeAccountFolders(account, perAccount); UpdateAggregateFolders(perAccount); });
        }
        catch (Exception ex)
        {
            if (Application.Current?.Dispatcher is { } dispatcher)
                await dispatcher.InvokeAsync(
                    () => StatusText = $"{Strings.MainWindow_Title} — {Strings.Sidebar_TabFailed}: {ex.Message}");
        }
    }

    private async Task InitializeTemplates()
    {
        // The list is cleared before the null check, so with no template service it ends empty; on
        // a failure, the items added so far stay.
        _templateItems.Clear();
        if (_templates is null) return;
        try
        {
            foreach (var t in await _templates.GetAllAsync())
                _templateItems.Add(t);
        }
        catch (Exception ex)
        {
            StatusText = ZString.Format(Strings.Templates_LoadFailed, ex.Message);
        }
    }

    private async Task ReloadSelectedFolderAsync()
    {
        if (IsSearchActive) return;
        if (SelectedFolder is { } folder)
        {
            // The counter is incremented atomically, so each reload passes a distinct, higher
            // sequence number than the one before.
            await LoadFolderMessagesAsync(folder, Interlocked.Increment(ref _loadSeq));
        }
    }


    private async Task ResyncMissedMessagesAsync()
    {
        IEnumerable<(AccountViewModel, string)> pairs;
        if (SelectedFolder is not { } fvm)
        {
            return;
        }
        // An aggregate folder is scanned once per merged source, each with its own account and
        // folder id.
        if (fvm is AggregateFolderViewModel agg)
        {
            pairs = agg.MergableFolders.Select(source => (source.Item1, source.Item2.Id)).ToList();
        }
        else
        {
            pairs = new List<(AccountViewModel, string)> { (fvm.Account, fvm.Folder.Id) };
        }
        StatusText = Strings.Main_Status_LookingForMissed;
        int total = 0;
        foreach (var (account, folderId) in pairs)
        {
            try
            {
                // A failure in one folder is caught, and the loop moves on to the next pair.
                var n = await ScanFolderAsync(account, folderId, 200);
                total += n;
            }
            catch (Exception ex)
            {
                // The final status set after the loop replaces this message.
                StatusText = ZString.Format(Strings.Main_Error_Resync, ex.Message);
            }
        }

        // Example: two sources finding 2 and 0 messages give a total of 2, so unreads are fetched
        // and the count 2 is shown.
        if (total > 0)
        {
            await AutoFetchAllUnreads();
            StatusText = IsSearchActive
                ? ZString.Format(Strings.Main_Status_RecoveredWhileSearching, total)
                : ZString.Format(Strings.Main_Status_RecoveredCount, total);
        }
        else
        {
            StatusText = Strings.Main_Status_NothingMissed;
        }
    }

    private async Task ResetPagerAndReloadAsync()
    {
        if (_pager is null) return;
        _pager.Reset();
        await ReloadPageAsync();
    }

    private async Task LoadAllMailsAsync(CancellationToken ct)
    {
        // Aggregate accounts are skipped, and the others load concurrently; the awaited task
        // faults if any load fails.
        await Task.WhenAll(Accounts
            .Where(account => !account.IsAggregate)
            .ToList()
            .Select(account => LoadMailsAsync(account, ct)));
    }
}
