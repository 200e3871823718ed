/*
 * Adapts an IMAP account to the application's mail provider interface using MailKit. It signs in
 * with either a stored password or an OAuth2 token, moves and deletes messages by UID, stores
 * drafts and Sent copies, and can delete a duplicate Sent copy. A single ImapClient serves the
 * provider for its whole life. The folder operations call EnsureConnectedAsync first, and
 * ConnectAsync tracks sign-in in isSignedIn so that repeated calls reuse a live session. Message
 * identifiers passed in are IMAP UIDs written as decimal strings, and FindSpecialFolderAsync
 * locates special folders by their server attributes.
 */
using MailKit;
using MailKit.Net.Imap;
using MailKit.Security;
using MimeKit;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;
using DrasaVan.Providers.Mail.Mime;

namespace DrasaVan.Providers.Mail.Imap;

/// <summary>IMAP adapter implementing the provider-neutral mail surface.</summary>
public sealed partial class ImapMailProvider : IMailProvider, IAsyncDisposable
{
    /// <summary>
    /// One client serves every operation, so the folder methods here share its connection and
    /// whichever folder it currently has open.
    /// </summary>
    private readonly ImapClient imapClient = new();
    private readonly ISecretProtector _secretProtector;
    private readonly IOAuthTokenProvider? oauthTokenProvider;
    /// <summary>Guards <see cref="trackedIds"/>, the Message-Ids whose Sent copy is being deduplicated.</summary>
    private readonly object syncLock = new();
    private readonly HashSet<string> trackedIds = new(StringComparer.Ordinal);
    /// <summary>True while the client is connected and signed in.</summary>
    private bool isSignedIn;

    /// <summary>
    /// Only stores the dependencies; nothing connects until ConnectAsync or a folder operation
    /// runs. A null OAuth provider is fine for password accounts but makes XOAuth2 sign-in throw.
    /// </summary>
    public ImapMailProvider(MailAccount account, ISecretProtector secretProtector, IOAuthTokenProvider? oauthTokenProvider = null)
    {
        Account = account;
        _secretProtector = secretProtector;
        this.oauthTokenProvider = oauthTokenProvider;
    }

    public MailAccount Account { get; }

    private ImapSmtpSettings ImapSmtpSettingsOfAccount => Account.ImapSmtp;

    private async Task<OAuthTokenResult> AcquireOAuthTokenAsync(CancellationToken cancellationToken)
    {
        if (oauthTokenProvider is null)
        {
            throw new InvalidOperationException(Core.Localization.Resources.CurrentErrorStrings.OAuthBrokerNotConfigured);
        }

        // Passing interactive: false means no prompt is raised here, so the token must be
        // obtainable silently.
        return await oauthTokenProvider.AcquireAsync(Account, interactive: false, cancellationToken);
    }

    private async Task AuthenticateImapAsync(CancellationToken cancellationToken)
    {
        if (ImapSmtpSettingsOfAccount.AuthKind == ImapAuthKind.XOAuth2)
        {
            var token = await AcquireOAuthTokenAsync(cancellationToken);
            var oauth = new SaslMechanismOAuth2(token.UserPrincipalName, token.AccessToken);
            await imapClient.AuthenticateAsync(oauth, cancellationToken);
            return;
        }

        // An absent stored password is sent as an empty string rather than skipped, leaving the
        // server to accept or reject it.
        var password = string.IsNullOrEmpty(ImapSmtpSettingsOfAccount.EncryptedPassword) ? string.Empty : _secretProtector.Unprotect(ImapSmtpSettingsOfAccount.EncryptedPassword!);
        await imapClient.AuthenticateAsync(ImapSmtpSettingsOfAccount.UserName, password, cancellationToken);
    }

    public async Task ConnectAsync(CancellationToken cancellationToken = default)
    {
        // The session is reused only when the flag and the client both report it live; a dropped
        // connection or lost authentication falls through to a full reconnect.
        if (isSignedIn && imapClient.IsConnected && imapClient.IsAuthenticated)
        {
            return;
        }
        // Cleared before reconnecting so that a failure partway through leaves the provider marked
        // as signed out.
        isSignedIn = false;
        if (imapClient.IsConnected)
        {
            // A stale connection is closed first; errors from this cleanup are ignored because a
            // fresh connection follows.
            try { await imapClient.DisconnectAsync(quit: true, cancellationToken); } catch { }
        }
        await imapClient.ConnectAsync(ImapSmtpSettingsOfAccount.ImapHost!, ImapSmtpSettingsOfAccount.ImapPort, ImapSmtpSettingsOfAccount.ImapUseSsl, cancellationToken);
        try
        {
            await AuthenticateImapAsync(cancellationToken);
        }
        catch
        {
            // A client that is connected but not authenticated is torn down so the next attempt
            // starts clean. No token is passed, so cancellation cannot skip this step, and the
            // original error is rethrown.
            try { await imapClient.DisconnectAsync(quit: true); } catch { }
            throw;
        }
        isSignedIn = true;
    }

    public async Task MoveMessageAsync(string folderId, string messageId, string destFolderId, CancellationToken cancellationToken = default)
    {
        await EnsureConnectedAsync(cancellationToken).ConfigureAwait(false);
        var folder = await imapClient.GetFolderAsync(folderId, cancellationToken).ConfigureAwait(false);
        await folder.OpenAsync(FolderAccess.ReadWrite, cancellationToken).ConfigureAwait(false);
        // messageId must be a decimal UID within uint range; otherwise uint.Parse throws before
        // anything is moved.
        var uid = new UniqueId(uint.Parse(messageId));
        var dest = await imapClient.GetFolderAsync(destFolderId, cancellationToken).ConfigureAwait(false);
        await folder.MoveToAsync(uid, dest, cancellationToken).ConfigureAwait(false);
    }

    public async Task DeleteMessageAsync(string folderId, string messageId, CancellationToken cancellationToken = default)
    {
        await EnsureConnectedAsync(cancellationToken).ConfigureAwait(false);
        var folder = await imapClient.GetFolderAsync(folderId, cancellationToken).ConfigureAwait(false);
        await folder.OpenAsync(FolderAccess.ReadWrite, cancellationToken).ConfigureAwait(false);
        var uid = new UniqueId(uint.Parse(messageId));
        // The flag is set before the expunge, so if the expunge fails the message stays in the
        // folder marked \Deleted.
        await folder.AddFlagsAsync(uid, MessageFlags.Deleted, silent: false, cancellationToken).ConfigureAwait(false);
        // UID EXPUNGE removes only this UID; without UIDPLUS the plain EXPUNGE also removes any
        // other message flagged \Deleted.
        try { await folder.ExpungeAsync(new[] { uid }, cancellationToken).ConfigureAwait(false); }
        catch (NotSupportedException) { await folder.ExpungeAsync(cancellationToken).ConfigureAwait(false); }
    }

    /// <summary>
    /// Appends the sent message, marked read, to the Sent folder; a failure is reported in the
    /// result rather than thrown, since the message has already gone out.
    /// </summary>
    private async Task<MailSendResult> SaveSentCopyAsync(MimeMessage message, CancellationToken cancellationToken)
    {
        // Connection and folder lookup errors are caught as well, so storing the copy never fails
        // the send; only cancellation still propagates.
        try
        {
            await EnsureConnectedAsync(cancellationToken).ConfigureAwait(false);
            var sent = await GetSentFolderAsync(cancellationToken).ConfigureAwait(false);
            if (sent is null) return MailSendResult.CopyFailed(Core.Localization.Resources.CurrentErrorStrings.ImapSentFolderNotFound);
            await sent.AppendAsync(message, MessageFlags.Seen, cancellationToken).ConfigureAwait(false);
            return MailSendResult.Ok;
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            return MailSendResult.CopyFailed(ex.Message);
        }
    }

    /// <summary>
    /// Returns true only after deleting one duplicate; any error, including a failure to connect,
    /// yields false. No cancellation token is used, so once started it runs to completion.
    /// </summary>
    private async Task<bool> TryRemoveDuplicateAsync(string? messageId)
    {
        try
        {
            await EnsureConnectedAsync(default).ConfigureAwait(false);
            var folder = await FindSentFolderAsync(cancellationToken: default).ConfigureAwait(false);
            if (folder is null) return false;
            await folder.OpenAsync(FolderAccess.ReadWrite);
            // The range 0 to -1 fetches the UID and envelope of every message in the folder.
            var summaries = await folder.FetchAsync(0, -1, MessageSummaryItems.UniqueId | MessageSummaryItems.Envelope);
            // Missing Message-Ids compare as empty strings, so a null messageId never matches and
            // the method returns false.
            var original = summaries.FirstOrDefault(s => (s.Envelope?.MessageId ?? "") == messageId);
            if (original == null) return false;
            // Fallback identity: same Subject, same sender and same Date header.
            var myKey = (original.Envelope?.Subject ?? "", original.Envelope?.From?.Mailboxes.FirstOrDefault()?.Address ?? "");
            var dup = summaries.FirstOrDefault(s =>
            {
                var sid = s.Envelope?.MessageId ?? "";
                if (sid == messageId) return false;
                // For example, two copies with the same subject and Date whose sender addresses
                // differ only in letter case match, because the address comparison ignores case
                // while the subject comparison does not. If the original has no Date, nothing
                // matches.
                return (s.Envelope?.Subject ?? "") == myKey.Item1 && string.Equals(s.Envelope?.From?.Mailboxes.FirstOrDefault()?.Address ?? "", myKey.Item2, StringComparison.OrdinalIgnoreCase)
                    && original.Envelope?.Date is { } originalDate && s.Envelope?.Date == originalDate;
            });
            if (dup == null) return false;
            // Only the first matching summary is flagged.
            await folder.AddFlagsAsync(UniqueId.Parse(dup.UniqueId.ToString()), MessageFlags.Deleted, silent: false);
            // This expunge covers the whole folder, unlike the UID-limited expunge in
            // DeleteMessageAsync.
            await folder.ExpungeAsync(default);
            return true;
        }
        catch
        {
            return false;
        }
    }

    /// <summary>
    /// Any error while listing folders becomes null, which TryRemoveDuplicateAsync treats as having
    /// no duplicate to remove.
    /// </summary>
    private async Task<IMailFolder?> FindSentFolderAsync(CancellationToken cancellationToken)
    {
        try
        {
            return await FindSpecialFolderAsync(MailKit.FolderAttributes.Sent, cancellationToken).ConfigureAwait(false);
        }
        catch
        {
            return null;
        }
    }

    /// <summary>
    /// Returns the server UID of the stored draft when it can be learned, and a null id otherwise.
    /// The Bcc list from GetBcc is returned only when it is non-empty.
    /// </summary>
    public async Task<DraftSaveResult> SaveDraftAsync(MailDraft draft, CancellationToken cancellationToken = default)
    {
        var message = BuildMimeMessage(draft);
        var bccForBody = GetBcc(draft, message);
        
        await EnsureConnectedAsync(cancellationToken).ConfigureAwait(false);
        var drafts = await FindDraftsFolderAsync(cancellationToken).ConfigureAwait(false);
        if (drafts is not null)
        {
            await drafts.OpenAsync(FolderAccess.ReadWrite, cancellationToken).ConfigureAwait(false);
            // The draft is stored with the \Draft flag and uses the message's Date as its internal
            // date.
            var result = await drafts.AppendAsync(message, MessageFlags.Draft, message.Date, cancellationToken).ConfigureAwait(false);
            // The append result may not carry the UID on some servers; fall back to fetching the folder.
            string? uid = null;
            try
            {
                // The append result is read through dynamic, trying a UIDs member and then a Uids
                // member; any binder error moves on to the next attempt.
                uid = ((dynamic)result).UIDs.FirstOrDefault() is var u && u is not null ? u.ToString() : null;
            }
            catch
            {
                try
                {
                    uid = ((dynamic)result).Uids.FirstOrDefault() is var u2 && u2 is not null ? u2.ToString() : null;
                }
                catch
                {
                    uid = null;
                }
            }
            if (uid is null)
            {
                try
                {
                    var messages = await drafts.FetchAsync(0, -1, MessageSummaryItems.UniqueId, cancellationToken).ConfigureAwait(false);
                    // Takes the highest UID as the draft just stored: with UIDs 40, 41 and 45 in
                    // the folder, 45 is returned.
                    var last = messages.OrderByDescending(m => m.UniqueId.Id).FirstOrDefault();
                    uid = last?.UniqueId.ToString();
                }
                catch
                {
                    uid = null;
                }
            }
            return new DraftSaveResult(DraftBackend.Imap, DraftBackend.Imap, uid, Bcc: bccForBody.Count > 0 ? bccForBody : null);
        }
        // With no Drafts folder nothing is stored; the id is null and the reason is given as the
        // resource key name ImapDraftsFolderNotFound.
        return new DraftSaveResult(DraftBackend.Imap, DraftBackend.Imap, null, FallbackReasonKey: nameof(Core.Localization.Resources.ErrorStrings.ImapDraftsFolderNotFound), Bcc: bccForBody.Count > 0 ? bccForBody : null);
    }

    private async Task<IMailFolder?> FindSpecialFolderAsync(MailKit.FolderAttributes attr, CancellationToken cancellationToken)
    {
        await EnsureConnectedAsync(cancellationToken).ConfigureAwait(false);
        // Indexing [0] requires the server to report at least one personal namespace; passing
        // false includes unsubscribed folders.
        var results = await imapClient.GetFoldersAsync(imapClient.PersonalNamespaces[0], false, cancellationToken).ConfigureAwait(false);
        foreach (var folder in results)
        {
            // The first folder in listing order whose attributes contain the requested flag is
            // returned.
            if ((folder.Attributes & attr) != 0)
                return folder;
        }
        return null;
    }

    /// <summary>
    /// MIME construction is delegated to MailMessageBuilder, which also receives this provider's
    /// account.
    /// </summary>
    private MimeMessage BuildMimeMessage(MailDraft draft)
        =>
            MailMessageBuilder.Build(draft, Account);
}
