/*
 * Lists folders with counts, archives messages, retries duplicate removal and manages the MailKit
 * connection lifecycle. Public operations call EnsureConnectedAsync first, which reconnects unless
 * a prior attempt left the client connected and authenticated. The _initialConnectAttempted flag
 * is shared with DisconnectAsync so that a disconnect forces the next call to reconnect.
 * RemoveDuplicateAsync works against _duplicateWindow under _gate, releasing the message id once
 * it finishes.
 */
using System.Net.Security;
using MailKit;
using MailKit.Net.Imap;
using MailKit.Search;
using MailKit.Security;
using MimeKit;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;
using MailFolder = DrasaVan.Core.Models.MailFolder;

namespace DrasaVan.Providers.Mail.Imap;

/// <summary>
/// <see cref="IMailProvider"/> implementation backed by MailKit's <see cref="ImapClient"/>.
/// Connection is re-established on demand if the server has dropped us.
/// </summary>
public sealed partial class ImapMailProvider : IMailProvider, IAsyncDisposable
{
    public async ValueTask DisposeAsync()
    {
        // Disconnect errors are swallowed so the client is disposed whatever state the connection
        // is in.
        try
        {
            await DisconnectAsync(default);
        }
        catch
        {
        }
        _client.Dispose();
    }

    public async Task<IReadOnlyList<MailFolder>> ListFoldersAsync(CancellationToken cancellationToken)
    {
        await EnsureConnectedAsync(cancellationToken);
        var results = new List<MailFolder>();
        foreach (var folder in await ListAllFoldersAsync(cancellationToken))
        {
            var unreadCount = 0;
            var totalCount = 0;
            // NoSelect folders cannot be opened, so both of their counts stay 0.
            if ((folder.Attributes & FolderAttributes.NoSelect) == 0)
            {
                // Errors are swallowed and the counts keep what was set before the failure, so a
                // failed search leaves TotalCount filled and UnreadCount 0.
                try
                {
                    // A folder that is already open is reused in its current access mode rather
                    // than reopened read-only.
                    if (!folder.IsOpen)
                    {
                        await folder.OpenAsync(FolderAccess.ReadOnly, cancellationToken);
                    }
                    totalCount = folder.Count;
                    var unread = await folder.SearchAsync(MailKit.Search.SearchQuery.NotSeen, cancellationToken);
                    unreadCount = unread.Count;
                }
                catch
                {
                }
            }

            results.Add(new MailFolder
            {
                Id = folder.FullName,
                Name = folder.Name,
                FullPath = folder.FullName,
                Kind = MapKind(folder),
                UnreadCount = unreadCount,
                TotalCount = totalCount,
            });
        }
        return results;
    }

    private async Task<IMailFolder> GetSentFolderAsync(CancellationToken cancellationToken)
    {
        var folders = await ListAllFoldersAsync(cancellationToken);
        // Only selectable folders are candidates, and the picker is given the Sent attribute test
        // and the folder name to choose by.
        return DrasaVan.Core.Models.SentFolderPicker.Pick(
            folders.Where(f => (f.Attributes & FolderAttributes.NoSelect) == 0),
            f => (f.Attributes & FolderAttributes.Sent) != 0,
            f => f.Name);
    }

    public async Task ArchiveAsync(string messageId, string folderId, CancellationToken cancellationToken)
    {
        await EnsureConnectedAsync(cancellationToken);
        // An id that is not a valid UID is ignored without any error.
        if (!UniqueId.TryParse(messageId, out var uid))
        {
            return;
        }

        var source = await _client.GetFolderAsync(folderId, cancellationToken);
        await source.OpenAsync(FolderAccess.ReadWrite, cancellationToken);
        // The message is copied to the archive folder first; without one the copy throws and the
        // source is left as it is.
        await source.CopyToAsync(uid, await FindFolderAsync(FolderAttributes.Archive, cancellationToken), cancellationToken);
        // The Deleted flag plus expunge completes the move after the copy succeeds.
        await source.AddFlagsAsync(uid, MessageFlags.Deleted, silent: true, cancellationToken);
        try
        {
            // Expunging by UID needs server support. The fallback expunges every message flagged
            // Deleted in the folder, not just this one.
            await source.ExpungeAsync([uid], cancellationToken);
        }
        catch (NotSupportedException)
        {
            await source.ExpungeAsync(cancellationToken);
        }
    }

    private async Task RemoveDuplicateAsync(string messageId)
    {
        try
        {
            // Up to six tries, five seconds apart (about 30 seconds in all), stopping at the first
            // success.
            for (var attempt = 0; attempt < 6; attempt++)
            {
                await Task.Delay(TimeSpan.FromSeconds(5));
                if (await TryRemoveDuplicateAsync(messageId))
                {
                    break;
                }
            }
        }
        catch
        {
        }
        finally
        {
            // Runs even after an exception or six failed tries, so the same id can be handled
            // again later.
            lock (_gate)
            {
                _duplicateWindow.Remove(messageId);
            }
        }
    }

    public async Task DisconnectAsync(CancellationToken cancellationToken)
    {
        // No-op when no connection was attempted or after a previous disconnect.
        if (!_initialConnectAttempted)
        {
            return;
        }
        await _client.DisconnectAsync(quit: true, cancellationToken);
        _initialConnectAttempted = false;
    }

    private async Task<IMailFolder?> FindFolderAsync(FolderAttributes attr, CancellationToken ct)
    {
        try
        {
            // Searches only the direct children of the first personal namespace and returns the
            // first match. Any error, including a missing namespace, yields null.
            foreach (var f in await _client.GetFolder(_client.PersonalNamespaces[0]).GetSubfoldersAsync(false, ct))
            {
                if ((f.Attributes & attr) != 0) return f;
            }
        }
        catch
        {
        }
        return null;
    }

    private async Task EnsureConnectedAsync(CancellationToken ct)
    {
        if (_initialConnectAttempted && _client.IsConnected && _client.IsAuthenticated)
        {
            return;
        }
        // Cleared before reconnecting so a failed ConnectAsync does not leave the flag claiming a
        // live connection.
        _initialConnectAttempted = false;
        await ConnectAsync(ct);
    }
}
