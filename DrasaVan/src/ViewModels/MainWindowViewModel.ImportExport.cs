/*
 * Loads mail folders, deletes cached messages, imports missing history from each account's
 * provider into the local cache, and routes backup export requests by key. The aggregate account
 * is handled by loading each child account at the same time and merging the results by account id.
 * History import reads folder lists from the cache, asks the provider for recent ids, downloads
 * only ids the cache lacks, and reports progress through StatusText while IsImportingHistory is
 * set. Deletion updates the cache first and then removes the message from the view on the UI
 * dispatcher.
 */
using System.Net.Http;
using System.Windows;
using Cysharp.Text;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using CommunityToolkit.Mvvm.Messaging;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;
using DrasaVan.License;
using DrasaVan.Localization;
using DrasaVan.Platform;

namespace DrasaVan.ViewModels;

/// <summary>
/// 主窗口 ViewModel。协调账号列表与邮件线程视图。
/// </summary>
public partial class MainWindowViewModel : ObservableObject, IDisposable
{
    /// <summary>
    /// Returns folder lists keyed by account id, so one call can serve both a single account and
    /// the aggregate view.
    /// </summary>
    private async Task<Dictionary<string, IReadOnlyList<MailFolder>>> LoadFoldersAsync(AccountViewModel account, bool fromCache)
    {
        var result = new Dictionary<string, IReadOnlyList<MailFolder>>();

        if (account is AllAccountsViewModel all)
        {
            // Child loads run concurrently, and their results are merged in the order of Children.
            // If two children share an id, the later one wins because the indexer overwrites.
            var pairs = await Task.WhenAll(all.Children.Select(child => LoadChildFoldersAsync(child, fromCache)));
            foreach (var (id, childFolders) in pairs)
                result[id] = childFolders;
            return result;
        }

        try
        {
            IReadOnlyList<MailFolder> folders;
            if (fromCache)
                folders = await _cache.GetFoldersAsync(account.Account.Id);
            else
                folders = await account.UseProviderAsync(p => p.GetFoldersAsync());

            // Only a non-empty provider result is written to the cache, so an empty response
            // leaves the cached folder list as it was.
            if (!fromCache && folders.Count > 0)
                await _cache.SetFoldersAsync(account.Account.Id, folders);

            result[account.Account.Id] = folders;
        }
        catch
        {
            // Any failure maps this account to an empty list instead of propagating. This includes
            // a failed cache write after a successful fetch.
            result[account.Account.Id] = Array.Empty<MailFolder>();
        }

        return result;
    }

    /// <summary>
    /// Cache errors are swallowed so the message is still removed from the view.
    /// </summary>
    private async Task DeleteMessageAsync(string accountId, string folderId, string messageId)
    {
        try
        {
            await _cache.DeleteMessageAsync(accountId, folderId, messageId);
        }
        catch
        {
        }

        var dispatcher = Application.Current?.Dispatcher;
        // Without an application dispatcher, the view is left untouched.
        if (dispatcher == null) return;

        await dispatcher.InvokeAsync(() => RemoveMessagesById(accountId, folderId, messageId));
    }

    private async Task ImportGmailHistoryAsync(CancellationToken cancellationToken)
    {
        var total = 0;
        IsImportingHistory = true;
        var finalStatus = Strings.Main_Status_ImportNothing;

        try
        {
            // ToList snapshots the accounts so the collection can change across the awaits without
            // breaking enumeration.
            foreach (var account in Accounts.Where(a => !a.IsAggregate).ToList())
            {
                var folders = await _cache.GetFoldersAsync(account.Account.Id, cancellationToken);
                var ordered = folders.OrderBy(GetFolderImportOrder);
                foreach (var folder in ordered)
                {
                    cancellationToken.ThrowIfCancellationRequested();
                    IReadOnlyList<string> uids;
                    try
                    {
                        uids = await account.UseProviderAsync(
                            p => p.GetRecentIdsAsync(folder.Id, MaxHistoryImportCount, cancellationToken),
                            cancellationToken);
                    }
                    catch (OperationCanceledException)
                    {
                        // Cancellation must escape so the outer handler reports it. Any other
                        // provider error only skips this folder.
                        throw;
                    }
                    catch
                    {
                        continue;
                    }

                    if (uids.Count == 0) continue;

                    var known = await _cache.GetKnownUidsAsync(account.Account.Id, folder.Id, uids, cancellationToken);
                    // Only ids the cache lacks are fetched. For example, 250 recent ids with 40
                    // known leave 210 missing, fetched in chunks of 100, 100 and 10.
                    var missing = uids.Where(u => !known.Contains(u)).ToList();
                    if (missing.Count == 0) continue;

                    for (var i = 0; i < missing.Count; i += 100)
                    {
                        cancellationToken.ThrowIfCancellationRequested();
                        var chunk = missing.Skip(i).Take(100).ToList();
                        var items = await account.UseProviderAsync(
                            p => p.GetMessagesByIdsAsync(folder.Id, chunk, cancellationToken),
                            cancellationToken);
                        if (items.Count > 0)
                        {
                            await _cache.UpsertMessagesAsync(account.Account.Id, folder.Id, items, cancellationToken);
                        }
                        // The total counts the messages actually returned, which can be fewer than
                        // the ids requested.
                        total += items.Count;

                        // Progress after the last chunk: i=200 plus a chunk of 10 gives 210 of
                        // 210.
                        var doneNow = Math.Min(i + chunk.Count, missing.Count);
                        StatusText = ZString.Format(Strings.Main_Status_Importing,
                            folder.Name, doneNow, missing.Count, total);
                    }
                }
            }

            finalStatus = total > 0 ? ZString.Format(Strings.Main_Status_ImportDone, total) : Strings.Main_Status_ImportNothing;
        }
        catch (OperationCanceledException)
        {
            // Chunks already upserted stay cached, and the status reports how many were imported
            // before cancelling.
            finalStatus = ZString.Format(Strings.Main_Status_ImportCancelled, total);
        }
        catch (Exception ex)
        {
            finalStatus = ZString.Format(Strings.Main_Error_Import, ex.Message, total);
        }
        finally
        {
            // Runs on every exit path, so the import flag is always cleared and the final status
            // always shown.
            IsImportingHistory = false;
            StatusText = finalStatus;
        }
    }

    /// <summary>
    /// Dispatches on the lowercased path. Two exact keys pick the ZIP or directory export. A known
    /// prefix followed by an integer picks one account's backup. A suffix that isn't a number, or
    /// any unmatched key, does nothing.
    /// </summary>
    private async Task ExportBackupAsync(string path)
    {
        if (string.IsNullOrEmpty(path)) return;

        var key = path.ToLowerInvariant();
        if (key == StringDecoder.Decode(new byte[]{92, 178, 144, 86, 36, 165, 232, 29, 196, 44, 206, 67}, new byte[]{61, 222, 252, 57, 83, 136, 129, 112, 165, 75, 171, 48, 16, 119, 4, 221}))
        {
            ExportZipBackup();
            return;
        }

        if (key == StringDecoder.Decode(new byte[]{157, 109, 100, 198, 139, 97, 202, 31, 118, 196, 87, 31, 172, 233, 24, 241, 152, 97, 123, 197, 130, 96, 223, 8}, new byte[]{249, 2, 19, 168, 231, 14, 171, 123, 91, 165, 59, 115, 129, 136, 108, 133}))
        {
            await ExportMdDirectoryAsync();
            return;
        }

        if (key.StartsWith(StringDecoder.Decode(new byte[]{22, 10, 85, 123, 146, 58, 188, 99, 230, 243, 2, 212, 69, 3, 53, 179, 23, 11, 86, 58}, new byte[]{114, 101, 34, 21, 254, 85, 221, 7, 203, 146, 118, 160, 36, 96, 93, 222}), StringComparison.Ordinal)
            && int.TryParse(key.Substring(StringDecoder.Decode(new byte[]{2, 220, 224, 23, 9, 188, 74, 165, 215, 229, 78, 79, 47, 199, 222, 245, 3, 221, 227, 86}, new byte[]{102, 179, 151, 121, 101, 211, 43, 193, 250, 132, 58, 59, 78, 164, 182, 152}).Length), out var index))
        {
            await ExportAccountBackupAsync(index);
        }
    }
}
