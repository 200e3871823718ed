/*
 * Tests the IMAP/SMTP mail provider end to end against a shared mail server fixture. Each test
 * creates its own user and seeds mail through the fixture. It then builds a provider through the
 * factory and checks the results two ways: through the provider itself, and by reading the mailbox
 * directly with a separate IMAP client. Passwords are encrypted with a SecretProtector whose key
 * file lives in a per-test temp directory, and the factory receives a protector over that same key
 * file.
 */
using System.Text;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;
using DrasaVan.Providers.Mail.Imap;
using DrasaVan.Services;
using MailKit;
using MailKit.Security;
using Microsoft.Identity.Client;
using MimeKit;
using static DrasaVan.Tests.Imap.MailServerFixture;

namespace DrasaVan.Tests.Imap;

/// <summary>The IMAP/SMTP provider's jobs against dovecot and the test SMTP server.</summary>
[Collection(MailServerCollection.Name)]
public sealed class ImapMailProviderTests(MailServerFixture server) : IDisposable
{
    private readonly TempDir _dir = new();

    /// <summary>
    /// A new protector is built on each access, but every instance points at the same key file
    /// under this test's temp directory.
    /// </summary>
    private SecretProtector Protector => new(_dir.File("secret.key"));

    public void Dispose() => _dir.Dispose();

    /// <summary>
    /// The password defaults to the fixture's Password constant. Passing any other value, as the
    /// wrong-password test does, stores a secret the server will reject.
    /// </summary>
    private IMailProvider Create(string user, string password = Password)
        => new ImapMailProviderFactory(Protector).Create(server.Account(user, Protector.Protect(password)));

    /// <summary>
    /// Reads subjects with a separate client, bypassing the provider, so assertions see the
    /// server's real state.
    /// </summary>
    private async Task<string[]> SubjectsAsync(string user, string folder)
    {
        using var client = await server.OpenAsync(user);
        var f = client.GetFolder(folder);
        await f.OpenAsync(FolderAccess.ReadOnly);
        // An empty folder returns an empty array straight away. Otherwise the range 0 to -1
        // fetches envelopes from the first message to the last.
        return f.Count == 0 ? [] : (await f.FetchAsync(0, -1, MessageSummaryItems.Envelope)).Select(s => s.Envelope.Subject).ToArray();
    }

    [Fact]
    public async Task ConnectsAndListsFoldersWithCounts()
    {
        var user = server.CreateUser();
        await server.DeliverAsync(user, Message("one"), MessageFlags.Seen);
        await server.DeliverAsync(user, Message("two"));
        await using var provider = Create(user);
        // This second provider is cast to the concrete type and lists folders before any
        // ConnectAsync, so that call must connect on its own. It is disposed before the main
        // provider connects.
        await using (var unconnected = (ImapMailProvider)Create(user))
            Assert.Contains(await unconnected.ListAllFoldersAsync(default), f => f.FullName == "INBOX");

        await provider.ConnectAsync();
        var folders = await provider.GetFoldersAsync();

        var inbox = Assert.Single(folders, f => f.Kind == MailFolderKind.Inbox);
        // Two messages were delivered and only one carries \Seen, so INBOX reports total 2, unread
        // 1.
        Assert.Equal(("INBOX", 2, 1), (inbox.Id, inbox.TotalCount, inbox.UnreadCount));
        Assert.Equal("Sent", Assert.Single(folders, f => f.Kind == MailFolderKind.Sent).Id);
        Assert.Equal("Drafts", Assert.Single(folders, f => f.Kind == MailFolderKind.Drafts).Id);
    }

    [Fact]
    public async Task SyncsNewMailThenAFlagChangedOnTheServer()
    {
        var user = server.CreateUser();
        await server.DeliverAsync(user, Message("one"));
        await server.DeliverAsync(user, Message("two"));
        await using var provider = Create(user);

        // Passing 0 for both UIDVALIDITY and highest UID acts as a first sync, so every existing
        // message comes back as new, in delivery order.
        var first = await provider.SyncFolderAsync("INBOX", 0, 0);
        Assert.Equal(["one", "two"], first.NewMessages.Select(m => m.Subject));
        Assert.Equal("sender@drasavan.test", first.NewMessages[0].From.Address);
        Assert.All(first.NewMessages, m => Assert.False(m.IsRead));

        var third = await server.DeliverAsync(user, Message("three"));
        using (var client = await server.OpenAsync(user))
        {
            await client.Inbox.OpenAsync(FolderAccess.ReadWrite);
            // The \Seen flag is set from another client, so the provider can only learn of it from
            // the server.
            await client.Inbox.AddFlagsAsync(UniqueId.Parse(first.NewMessages[0].Id), MessageFlags.Seen, true);
        }
        // The second sync passes back the stored UIDVALIDITY, highest UID and known IDs. Only
        // "three" lies above the old highest UID, and only "one" among the known IDs gained \Seen.
        // InvalidatePrevious stays false because UIDVALIDITY has not changed.
        var next = await provider.SyncFolderAsync("INBOX", first.UidValidity, first.HighestUid, first.NewMessages.Select(m => m.Id).ToList());

        Assert.Equal("three", Assert.Single(next.NewMessages).Subject);
        Assert.Equal([first.NewMessages[0].Id], next.NewlyReadUids);
        Assert.Equal(third!.Value.Id, next.HighestUid);
        Assert.False(next.InvalidatePrevious);
    }

    [Fact]
    public async Task FetchesAMessageWithTextHtmlAndAttachment()
    {
        var user = server.CreateUser();
        var body = new BodyBuilder { TextBody = "plain text", HtmlBody = "<p>html</p>" };
        body.Attachments.Add("data.bin", new byte[] { 1, 2, 3 }, new ContentType("application", "octet-stream"));
        var mime = Message("parts");
        // Replaces the simple body with a multipart one holding a text part, an HTML part and a
        // 3-byte attachment.
        mime.Body = body.ToMessageBody();
        var uid = await server.DeliverAsync(user, mime);
        await using var provider = Create(user);

        // The message ID is the UID as a string. loadAttachments: true is what fills
        // attachment.Content below.
        var message = await provider.GetMessageAsync("INBOX", uid.ToString()!, loadAttachments: true);

        Assert.Equal(("parts", "plain text", "<p>html</p>"), (message!.Subject, message.TextBody.Trim(), message.HtmlBody.Trim()));
        var attachment = Assert.Single(message.Attachments);
        Assert.Equal(("data.bin", "application/octet-stream", 3L), (attachment.FileName, attachment.ContentType, attachment.Size));
        Assert.Equal(new byte[] { 1, 2, 3 }, attachment.Content);
    }

    [Fact]
    public async Task MarksOneReadThenAllRead()
    {
        var user = server.CreateUser();
        var a = await server.DeliverAsync(user, Message("a"));
        var b = await server.DeliverAsync(user, Message("b"));
        var c = await server.DeliverAsync(user, Message("c"));
        await using var provider = Create(user);

        await provider.MarkAsReadAsync("INBOX", a.ToString()!, true);
        // Once a is read, unread IDs come back newest first: c, then b.
        Assert.Equal([c.ToString(), b.ToString()], await provider.GetUnreadIdsAsync("INBOX", 10));

        // The return value counts messages that changed. Only b and c were still unread, so it is
        // 2.
        Assert.Equal(2, await provider.MarkAllAsync("INBOX", true));
        Assert.Empty(await provider.GetUnreadIdsAsync("INBOX", 10));
    }

    [Fact]
    public async Task MovesAndDeletesOnlyTheGivenMessage()
    {
        var user = server.CreateUser();
        // Already flagged \Deleted by another client: deleting another message must not expunge it.
        await server.DeliverAsync(user, Message("keep"), MessageFlags.Deleted);
        var move = await server.DeliverAsync(user, Message("move"));
        var delete = await server.DeliverAsync(user, Message("delete"));
        await using var provider = Create(user);

        await provider.MoveMessageAsync("INBOX", move.ToString()!, "Trash");
        await provider.DeleteMessageAsync("INBOX", delete.ToString()!);

        // INBOX keeps only "keep": "move" and "delete" are gone, yet the pre-flagged message was
        // not expunged.
        Assert.Equal(["keep"], await SubjectsAsync(user, "INBOX"));
        Assert.Equal(["move"], await SubjectsAsync(user, "Trash"));
    }

    [Fact]
    public async Task SavesADraftWithTodaysDate()
    {
        var user = server.CreateUser();
        await using var provider = Create(user);
        var draft = new MailDraft
        {
            Subject = "draft", TextBody = "not yet",
            To = [new MailAddress { Address = "to@drasavan.test" }],
            Bcc = [new MailAddress { Address = "hidden@drasavan.test" }],
        };

        var result = await provider.SaveDraftAsync(draft);

        // The returned draft still carries the Bcc list, even though Bcc recipients are normally
        // kept out of the sent headers.
        Assert.Equal("hidden@drasavan.test", Assert.Single(result.Bcc!).Address);
        using var client = await server.OpenAsync(user);
        var drafts = client.GetFolder("Drafts");
        await drafts.OpenAsync(FolderAccess.ReadOnly);
        var saved = Assert.Single(await drafts.FetchAsync(0, -1, MessageSummaryItems.UniqueId | MessageSummaryItems.InternalDate | MessageSummaryItems.Flags | MessageSummaryItems.Envelope));
        Assert.Equal((result.Uid, "draft"), (saved.UniqueId.ToString(), saved.Envelope.Subject));
        Assert.True(saved.Flags!.Value.HasFlag(MessageFlags.Draft));
        // The saved copy's internal date must fall within ten minutes either side of now. This
        // tolerates clock skew between the test host and the server.
        Assert.InRange(saved.InternalDate!.Value, DateTimeOffset.Now.AddMinutes(-10), DateTimeOffset.Now.AddMinutes(10));
    }

    [Fact]
    public async Task SendsOverSmtpAndKeepsOneSentCopy()
    {
        var user = server.CreateUser();
        var recipient = server.CreateUser();
        await using var provider = Create(user);
        var draft = new MailDraft { Subject = "hello there", TextBody = "hi", To = [new MailAddress { Address = recipient }] };
        // Sent a day earlier under the same subject: not a copy of this send.
        var earlier = Message("hello there");
        earlier.From.Clear();
        earlier.From.Add(MailboxAddress.Parse(user));
        earlier.Date = DateTimeOffset.Now.AddDays(-1);
        // The older message is placed straight into the user's Sent folder, from the same address
        // and with the same subject, so the duplicate check has a look-alike to wrongly match.
        await server.DeliverAsync(user, earlier, MessageFlags.Seen, "Sent");

        var result = await provider.SendAsync(draft);
        // The Sent folder's duplicate check first runs five seconds after the send.
        await Task.Delay(TimeSpan.FromSeconds(6.5));

        Assert.True(result.SentCopySaved, result.SentCopyError);
        Assert.Equal(["hello there"], await SubjectsAsync(recipient, "INBOX"));
        // Sent must hold exactly two messages: the earlier one and a single copy of this send. A
        // duplicate copy would make three.
        Assert.Equal(["hello there", "hello there"], await SubjectsAsync(user, "Sent"));
    }

    [Fact]
    public async Task AWrongPasswordFailsEveryTime()
    {
        var user = server.CreateUser();
        await using var provider = Create(user, "wrong");

        // A rejected password surfaces as MailKit's AuthenticationException rather than being
        // swallowed.
        await Assert.ThrowsAsync<AuthenticationException>(() => provider.ConnectAsync());
        // The failed sign-in dropped the connection, so the next call starts over and fails the same way.
        await Assert.ThrowsAsync<AuthenticationException>(() => provider.GetFoldersAsync());
    }

    [Fact]
    public async Task AnUnknownFolderFailsAndTheSessionGoesOn()
    {
        var user = server.CreateUser();
        await using var provider = Create(user);

        // The unknown folder raises FolderNotFoundException. The same provider then lists folders
        // normally, so the failure did not end the session.
        await Assert.ThrowsAsync<FolderNotFoundException>(() => provider.SyncFolderAsync("Nowhere", 0, 0));
        Assert.Contains(await provider.GetFoldersAsync(), f => f.Id == "INBOX");
    }

    [Fact]
    public async Task AMicrosoftAccountWithNothingCachedNeedsASignInRatherThanAWindow()
    {
        var account = server.Account(server.CreateUser());
        // Switches the account to XOAuth2 with a random client ID and the "common" tenant, so no
        // token can exist for it.
        account.ImapSmtp.AuthKind = ImapAuthKind.XOAuth2;
        account.ImapSmtp.MicrosoftOAuth.ClientId = Guid.NewGuid().ToString();
        account.ImapSmtp.MicrosoftOAuth.TenantId = "common";
        // The token cache is a file in the temp dir, protected with the same protector, and starts
        // empty.
        var oauth = new MicrosoftOAuthTokenProvider(_dir.File("tokens"), Protector);
        await using var provider = new ImapMailProviderFactory(Protector, oauth).Create(account);

        // With nothing cached to refresh silently, connecting must throw MsalUiRequiredException
        // instead of starting an interactive sign-in.
        await Assert.ThrowsAsync<MsalUiRequiredException>(() => provider.ConnectAsync());
    }
}
