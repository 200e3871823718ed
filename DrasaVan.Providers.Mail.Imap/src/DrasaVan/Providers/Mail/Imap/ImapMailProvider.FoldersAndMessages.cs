/*
 * Lists IMAP folders with their counts, fetches one message by UID and maps it to the app's mail
 * model, and handles disconnect, disposal and deletion through a MailKit client. Public calls
 * first pass through EnsureConnectedAsync, which reconnects whenever the isSignedIn flag, the
 * connection or the authentication is lost. The isSignedIn flag is shared by the connect,
 * disconnect and check paths. Background deduplication releases its message id from trackedIds
 * under syncLock when it finishes.
 */
using MailKit;
using MailKit.Search;
using MimeKit;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;
using DrasaVan.Providers.Mail.Mime;
using MailFolder = DrasaVan.Core.Models.MailFolder;

namespace DrasaVan.Providers.Mail.Imap;

public sealed partial class ImapMailProvider : IMailProvider, IAsyncDisposable
{
    /// <summary>
    /// Disconnect failures are swallowed so the client is still disposed when the connection is
    /// already gone.
    /// </summary>
    public async ValueTask DisposeAsync()
    {
        try
        {
            await DisconnectAsync();
        }
        catch
        {
        }

        imapClient.Dispose();
    }

    /// <summary>
    /// Lists all folders, drops the NoSelect ones because they cannot be opened, and passes the
    /// rest to SentFolderPicker with a Sent-attribute test and the folder name as selector.
    /// </summary>
    private async Task<IMailFolder> GetSentFolderAsync(CancellationToken cancellationToken = default)
    {
        var all = await ListAllFoldersAsync(cancellationToken);
        return SentFolderPicker.Pick(all.Where(f => (f.Attributes & FolderAttributes.NoSelect) == 0),
            f => (f.Attributes & FolderAttributes.Sent) != 0, f => f.Name);
    }

    /// <summary>
    /// Looks only at the direct children of the first personal namespace and returns the first
    /// whose attributes share any bit with attr. Any failure, such as an empty namespace list,
    /// yields null.
    /// </summary>
    private async Task<IMailFolder?> FindFolderByAttributeAsync(FolderAttributes attr,
        CancellationToken cancellationToken)
    {
        try
        {
            var folders = await imapClient.GetFolder(imapClient.PersonalNamespaces[0]).GetSubfoldersAsync(false,
                cancellationToken);
            foreach (var f in folders)
                if ((f.Attributes & attr) != 0)
                    return f;
        } catch
        {
        }

        return null;
    }

    public async Task<IReadOnlyList<MailFolder>> GetFoldersAsync(CancellationToken cancellationToken = default)
    {
        await EnsureConnectedAsync(cancellationToken);
        var folders = new List<MailFolder>();
        foreach (var currentFolder in await ListAllFoldersAsync(cancellationToken))
        {
            // Both counts stay zero for NoSelect folders and for folders whose open or search
            // fails, so one bad folder does not stop the listing.
            int unreadCount = 0, totalCount = 0;
            if ((currentFolder.Attributes & FolderAttributes.NoSelect) == 0)
                try
                {
                    // An already open folder is reused rather than reopened read-only.
                    if (!currentFolder.IsOpen)
                        await currentFolder.OpenAsync(FolderAccess.ReadOnly, cancellationToken);
                    totalCount = currentFolder.Count;
                    // The unread count is the number of UIDs matching NOT SEEN. For example, 3
                    // unseen messages out of 40 give UnreadCount 3 and TotalCount 40.
                    unreadCount = (await currentFolder.SearchAsync(SearchQuery.NotSeen, cancellationToken)).Count;
                }
                catch
                {
                }

            // FullName serves as both Id and FullPath, so later calls can resolve the folder
            // straight from the id.
            folders.Add(new MailFolder
            {
                Id = currentFolder.FullName,
                Name = currentFolder.Name,
                FullPath = currentFolder.FullName,
                Kind = MapKind(currentFolder),
                UnreadCount = unreadCount,
                TotalCount = totalCount
            });
        }

        return folders;
    }

    private async Task EnsureConnectedAsync(CancellationToken cancellationToken = default)
    {
        // The flag is cleared before reconnecting, so a throwing ConnectAsync leaves the provider
        // marked as signed out.
        if (!isSignedIn || !imapClient.IsConnected || !imapClient.IsAuthenticated)
        {
            isSignedIn = false;
            await ConnectAsync(cancellationToken);
        }
    }

    public async Task DisconnectAsync(CancellationToken cancellationToken = default)
    {
        if (isSignedIn)
        {
            // Passing true sends LOGOUT before closing.
            await imapClient.DisconnectAsync(true, cancellationToken);
            isSignedIn = false;
        }
    }

    public async Task<MailMessage?> GetMessageAsync(string folderId, string messageId, bool loadAttachments = false,
        CancellationToken cancellationToken = default)
    {
        await EnsureConnectedAsync(cancellationToken);
        // Parse throws on a malformed id, whereas CatchupDeleteAsync returns quietly.
        var uid = UniqueId.Parse(messageId);
        var folder = await imapClient.GetFolderAsync(folderId, cancellationToken);
        // MailKit fetches only from an open folder, so the folder is opened on every call.
        await folder.OpenAsync(FolderAccess.ReadOnly, cancellationToken);
        var message = await folder.GetMessageAsync(uid, cancellationToken);

        var body = ComposeBody(message);

        var attachments = new List<MailAttachment>();
        if (loadAttachments)
            foreach (var entity in message.BodyParts)
            {
                // Only leaf MimePart entities marked as attachments are kept. Multiparts and
                // inline parts are skipped.
                if (entity is not MimePart currentPart || !currentPart.IsAttachment)
                    continue;
                // Content is decoded into memory, so Size is the decoded byte count. For example,
                // 4 base64 characters become 3 bytes.
                using var decodeStream = new MemoryStream();
                await currentPart.Content.DecodeToAsync(decodeStream, cancellationToken);
                attachments.Add(new MailAttachment
                {
                    FileName = currentPart.FileName ?? "attachment",
                    ContentType = currentPart.ContentType.MimeType,
                    Size = decodeStream.Length,
                    Content = decodeStream.ToArray()
                });
            }

        // Name comes from the first From entry of any kind. Address comes from the first mailbox
        // and falls back to an empty string.
        return new MailMessage
        {
            Id = messageId,
            FolderId = folderId,
            Subject = message.Subject,
            HtmlBody = body.Html,
            TextBody = body.PlainText,
            Date = message.Date,
            IsRead = false,
            From = new MailAddress
            {
                Name = message.From.FirstOrDefault()?.Name,
                Address = message.From.Mailboxes.FirstOrDefault()?.Address ?? string.Empty
            },
            To = message.To.Mailboxes.Select(m => new MailAddress { Name = m.Name, Address = m.Address })
                .ToList(),
            Cc = message.Cc.Mailboxes.Select(m => new MailAddress { Name = m.Name, Address = m.Address })
                .ToList(),
            Attachments = attachments
        };
    }

    /// <summary>
    /// Up to six attempts run, each after a five-second wait, so the last starts about 30 seconds
    /// in. The loop stops early once a duplicate is removed.
    /// </summary>
    private async Task DeduplicateSentLaterAsync(string messageId)
    {
        try
        {
            // Give the concurrent sync cycle a moment before each attempt.
            for (var attempt = 0; attempt < 6; attempt++)
            {
                await Task.Delay(TimeSpan.FromSeconds(5));
                if (await TryRemoveDuplicateAsync(messageId))
                    break;
            }
        }
        catch
        {
        }
        finally
        {
            lock (syncLock)
            {
                // This runs in finally, so the id is released whether the attempts succeeded, ran
                // out or threw.
                trackedIds.Remove(messageId);
            }
        }
    }

    private async Task CatchupDeleteAsync(string messageId, string folderId, CancellationToken cancellationToken)
    {
        await EnsureConnectedAsync(cancellationToken);
        // A non-numeric id returns without deleting anything.
        if (!UniqueId.TryParse(messageId, out var uid)) return;
        var folder = await imapClient.GetFolderAsync(folderId, cancellationToken);
        await folder.OpenAsync(FolderAccess.ReadWrite, cancellationToken);
        await folder.AddFlagsAsync(uid, MessageFlags.Deleted, true, cancellationToken);
        try
        {
            // This expunges only this UID. Where MailKit throws NotSupportedException, the
            // fallback expunges every message flagged Deleted in the folder.
            await folder.ExpungeAsync([uid], cancellationToken);
        }
        catch (NotSupportedException)
        {
            await folder.ExpungeAsync(cancellationToken);
        }
    }
}
