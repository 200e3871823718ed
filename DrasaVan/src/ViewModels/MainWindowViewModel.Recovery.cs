/*
 * Runs recovery passes that bring the local store in line with each mail provider, skipping
 * aggregate accounts. BackfillMissingHeadersAsync asks the store which messages lack headers and
 * fetches them within a per-account budget. RecoverMissingMessagesAsync walks the system-kind
 * folders and the custom folders, and ScanFolderAsync stores the messages each provider reports
 * that the store lacks. When anything was inserted, the status text is updated and the message
 * list reloaded. An exception in one account ends the work for that account only, and the loop
 * moves on to the next.
 */
using System.Windows;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.Logging;
using ObservableCollections;
using DrasaVan.Converters;
using DrasaVan.Core;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;
using DrasaVan.Platform;
using DrasaVan.Services;
using R3;
using System.Net.Http;
using Cysharp.Text;
using DrasaVan.Localization;
using ZLinq;

namespace DrasaVan.ViewModels;

public partial class MainWindowViewModel : ObservableObject, IDisposable
{
    /// <summary>
    /// Fetches headers for stored messages that still lack them, up to a
    /// fixed number of messages per account, in chunks of at most 100.
    /// </summary>
    private async Task BackfillMissingHeadersAsync(IReadOnlyList<AccountViewModel> accounts)
    {
        foreach (AccountViewModel account in accounts)
        {
            if (account.IsAggregate)
                continue;
            string accountId = account.Account.Id;
            // The budget is shared by all of the account's folders, so folders visited later may
            // get nothing once earlier ones use it up.
            int budget = HeaderBackfillLimit;
            try
            {
                IReadOnlyList<MailFolder> folders = await _cache.GetFoldersAsync(accountId);
                foreach (MailFolder folder in folders)
                {
                    if (budget <= 0)
                        break;
                    // Because budget starts at HeaderBackfillLimit and only shrinks, this always
                    // requests at most the remaining budget.
                    IReadOnlyList<string> uids = await _cache.GetUidsMissingHeadersAsync(accountId, folder.Id, Math.Min(budget, HeaderBackfillLimit));
                    if (uids.Count == 0)
                        continue;
                    for (int start = 0; start < uids.Count && budget > 0; start += 100)
                    {
                        // Example: with 300 ids and a budget of 150, the first chunk takes 100 ids
                        // and leaves 50, the second takes ids 100 to 149, and the loop then stops
                        // at zero.
                        List<string> chunk = uids.Skip(start).Take(Math.Min(100, budget)).ToList();
                        IReadOnlyList<MailMessage> headers = await account.UseProviderAsync(provider => provider.GetMessagesByIdsAsync(folder.Id, chunk));
                        // The budget is charged for the ids requested, not the headers returned,
                        // so ids the provider skips still count.
                        budget -= chunk.Count;
                        foreach (MailMessage header in headers)
                        {
                            // A failed save of one header is ignored so the remaining headers in
                            // the chunk are still stored.
                            try
                            {
                                await _cache.SetFetchedHeadersAsync(accountId, folder.Id, header);
                            }
                            catch
                            {
                            }
                        }
                    }
                }
            }
            catch
            {
            }
        }
    }

    /// <summary>
    /// Scans the well-known and custom folders of all accounts for messages
    /// missing from the store and inserts them.
    /// </summary>
    private async Task RecoverMissingMessagesAsync(IReadOnlyList<AccountViewModel> accounts)
    {
        int inserted = 0;
        MailFolderKind[] scanKinds = SystemFolderKinds;
        foreach (AccountViewModel account in accounts)
        {
            if (account.IsAggregate)
                continue;
            try
            {
                IReadOnlyList<MailFolder> folders = await _cache.GetFoldersAsync(account.Account.Id);
                for (int i = 0; i < scanKinds.Length; i++)
                {
                    MailFolderKind kind = scanKinds[i];
                    // Only the first folder of each kind is scanned; kinds the account lacks are
                    // skipped.
                    MailFolder? folder = folders.FirstOrDefault(f => f.Kind == kind);
                    if (folder is null)
                        continue;
                    inserted += await this.ScanFolderAsync(account, folder.Id, 200);
                }
                // Also scan custom/unmatched folders.
                IEnumerable<MailFolder> customFolders = folders.Where(f => f.Kind == MailFolderKind.Custom);
                foreach (MailFolder customFolder in customFolders)
                {
                    // Custom folders are scanned back 5000 recent ids, compared with 200 for
                    // system folders.
                    inserted += await this.ScanFolderAsync(account, customFolder.Id, 5000);
                }
            }
            catch
            {
            }
        }
        // Counts from folders finished before an exception stay in the total, so a partial account
        // still triggers the reload.
        if (inserted > 0)
        {
            this.StatusText = ZString.Format(Strings.Main_Status_Recovered, inserted);
            await this.ReloadMessagesAsync();
        }
    }

    /// <summary>
    /// Fetches the folder's UIDs, reconciles them with the store and downloads
    /// the messages the store does not know yet in chunks of 100.
    /// Returns the number of messages stored.
    /// </summary>
    private async Task<int> ScanFolderAsync(AccountViewModel account, string folderId, int scanCount, CancellationToken ct = default)
    {
        if (account.IsAggregate)
            return 0;

        string accountId = account.Account.Id;
        IReadOnlyList<string> allUids = await account.UseProviderAsync(provider => provider.GetRecentIdsAsync(folderId, scanCount, ct), ct);
        if (allUids.Count == 0)
            return 0;

        // The full recent id list is reconciled with the store before the known ids are looked up.
        await SyncFolderUidsAsync(account, folderId, allUids, ct);

        IReadOnlyCollection<string> known = await _cache.GetKnownUidsAsync(accountId, folderId, allUids, ct);
        // Example: recent ids A, B, C with A and C known leave only B to download.
        List<string> missing = allUids.Where(uid => !known.Contains(uid)).ToList();
        if (missing.Count == 0)
            return 0;

        int inserted = 0;
        for (int start = 0; start < missing.Count; start += 100)
        {
            List<string> chunk = missing.Skip(start).Take(100).ToList();
            IReadOnlyList<MailMessage> received = await account.UseProviderAsync(provider => provider.GetMessagesByIdsAsync(folderId, chunk, ct), ct);
            // A chunk the provider returns empty adds nothing, and the result counts received
            // messages rather than requested ids.
            if (received.Count == 0)
                continue;

            await _cache.UpsertMessagesAsync(accountId, folderId, received, ct);
            inserted += received.Count;
        }

        return inserted;
    }
}
