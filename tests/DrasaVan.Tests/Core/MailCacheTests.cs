/*
 * Tests SqliteMailCache on a fresh database file for each test. It covers folder lists and unread
 * counts, message upsert and paging, body and header storage, full-text search and per-folder sync
 * state. It also covers the account-wide lookups used for threading and filtering, and
 * SentFolderPicker's choice of sent folder. Each test writes through the cache's methods and reads
 * back through its query methods, so each assertion checks both directions of the storage mapping.
 */
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Cache;
using DrasaVan.Core.Models;

namespace DrasaVan.Tests.Core;

/// <summary>
/// xUnit calls InitializeAsync before each test and DisposeAsync after it, so no test sees another
/// test's rows.
/// </summary>
public sealed class MailCacheTests : IAsyncLifetime
{
    private const string Acc = "acc-1";
    private readonly TempDir _dir = new();
    private SqliteMailCache _cache = null!;

    public async Task InitializeAsync()
    {
        _cache = new SqliteMailCache(_dir.File("cache.db"));
        await _cache.InitializeAsync();
    }

    public async Task DisposeAsync()
    {
        // The cache is closed before the directory holding its database file is removed.
        await _cache.DisposeAsync();
        _dir.Dispose();
    }

    private static MailMessage Msg(string uid, int day, string subject, string from = "bob@example.com", string text = "") => new()
    {
        Id = uid,
        Subject = subject,
        From = new MailAddress { Name = "Bob", Address = from },
        To = [new MailAddress { Name = "Me", Address = "me@mine.org" }],
        Date = new DateTimeOffset(2024, 5, day, 9, 0, 0, TimeSpan.Zero),
        MessageId = $"<{uid}@example.com>",
        References = ["<root@example.com>"],
        TextBody = text,
    };

    [Fact]
    public async Task Folders_are_stored_and_read_back_with_their_counts()
    {
        await _cache.SetFoldersAsync(Acc, [
            new MailFolder { Id = "INBOX", Name = "Inbox", FullPath = "INBOX", Kind = MailFolderKind.Inbox, UnreadCount = 3, TotalCount = 10 },
            new MailFolder { Id = "Sent", Name = "Sent", FullPath = "Sent", Kind = MailFolderKind.Sent },
        ]);
        // Lowers the Inbox unread count from 3 to 2.
        await _cache.AdjustFolderUnreadAsync(Acc, "INBOX", -1);
        // A negative unread count reads back as 0, as asserted below.
        await _cache.SetFolderUnreadAsync(Acc, "Sent", -5);

        var folders = await _cache.GetFoldersAsync(Acc);
        // Folders come back in the order they were set.
        Assert.Equal(["INBOX", "Sent"], folders.Select(f => f.Id));
        Assert.Equal((MailFolderKind.Inbox, "Inbox", 2, 10), (folders[0].Kind, folders[0].Name, folders[0].UnreadCount, folders[0].TotalCount));
        Assert.Equal(0, folders[1].UnreadCount);
        // Folders are kept per account, so an unknown account yields an empty list.
        Assert.Empty(await _cache.GetFoldersAsync("other"));
    }

    [Fact]
    public async Task Messages_are_upserted_and_paged_newest_first_with_flags_and_bodies()
    {
        // Days 1, 3 and 2 give the newest-first order 2, 3, 1.
        await _cache.UpsertMessagesAsync(Acc, "INBOX", [Msg("1", 1, "old", text: "first body"), Msg("2", 3, "new"), Msg("3", 2, "mid")]);
        // A second copy without a body updates the flags and keeps the cached body.
        var again = Msg("1", 1, "old");
        again.IsRead = true;
        await _cache.UpsertMessagesAsync(Acc, "INBOX", [again]);

        Assert.Equal(3, await _cache.CountAsync(Acc, "INBOX"));
        // Offset 0 with count 2 returns uids 2 and 3; offset 2 returns the remaining uid 1.
        Assert.Equal(["2", "3"], (await _cache.GetMessagesAsync(Acc, "INBOX", 0, 2)).Select(m => m.Id));
        var last = Assert.Single(await _cache.GetMessagesAsync(Acc, "INBOX", 2, 2));
        Assert.Equal(("1", "INBOX", true, "first body", "bob@example.com", "me@mine.org"),
            (last.Id, last.FolderId, last.IsRead, last.TextBody, last.From.Address, last.To[0].Address));
        Assert.Equal(["<root@example.com>"], last.References);

        // Uid 1 was marked read by the second upsert, so only 2 and 3 are unread.
        Assert.Equal(["2", "3"], (await _cache.GetUnreadUidsAsync(Acc, "INBOX")).Order());
        // Only uids already in the cache are returned; 9 was never stored.
        Assert.Equal(["1", "3"], (await _cache.GetKnownUidsAsync(Acc, "INBOX", ["1", "3", "9"])).Order());
        await _cache.UpdateFlagsAsync(Acc, "INBOX", "2", true, true);
        // Uid 2 is the newest message, so it is the first row at offset 0.
        Assert.True((await _cache.GetMessagesAsync(Acc, "INBOX", 0, 1))[0].IsFlagged);
        // Sets the read state for the whole folder, leaving no unread uids.
        await _cache.UpdateAllFlagsAsync(Acc, "INBOX", true);
        Assert.Empty(await _cache.GetUnreadUidsAsync(Acc, "INBOX"));
        await _cache.DeleteMessageAsync(Acc, "INBOX", "3");
        Assert.Equal(2, await _cache.CountAsync(Acc, "INBOX"));

        // An unknown uid has no body and yields null.
        Assert.Null(await _cache.GetBodyAsync(Acc, "INBOX", "9"));
        await _cache.SetBodyAsync(Acc, "INBOX", "2", "text", "<p>html</p>", [new CachedAttachmentMeta("a.pdf", "application/pdf", 12)]);
        var body = await _cache.GetBodyAsync(Acc, "INBOX", "2");
        Assert.Equal(("text", "<p>html</p>", "a.pdf"), (body!.TextBody, body.HtmlBody, body.Attachments[0].FileName));
        // The owning account is found from folder and uid alone.
        Assert.Equal(Acc, await _cache.FindAccountIdAsync("INBOX", "2"));
    }

    [Fact]
    public async Task Headers_are_backfilled_for_rows_that_lack_them()
    {
        await _cache.UpsertMessagesAsync(Acc, "INBOX", [Msg("1", 1, "a"), Msg("2", 2, "b")]);
        // Rows without fetched headers are listed newest first, up to the limit of 10.
        Assert.Equal(["2", "1"], await _cache.GetUidsMissingHeadersAsync(Acc, "INBOX", 10));

        var full = Msg("2", 2, "b");
        full.ListUnsubscribe = "<mailto:off@example.com>";
        full.AuthenticationResults = new AuthenticationResults("pass", "pass", null);
        // Storing the fetched headers for uid 2 removes it from the missing list, and reads then
        // show its List-Unsubscribe and DKIM result.
        await _cache.SetFetchedHeadersAsync(Acc, "INBOX", full);

        Assert.Equal(["1"], await _cache.GetUidsMissingHeadersAsync(Acc, "INBOX", 10));
        var read = (await _cache.GetMessagesAsync(Acc, "INBOX", 0, 1))[0];
        Assert.Equal(("<mailto:off@example.com>", "pass"), (read.ListUnsubscribe, read.AuthenticationResults?.Dkim));
    }

    [Fact]
    public async Task Full_text_search_finds_hits_and_returns_nothing_for_a_miss_or_a_blank_query()
    {
        await _cache.UpsertMessagesAsync(Acc, "INBOX", [Msg("1", 1, "Quarterly report", text: "the budget figures"), Msg("2", 2, "Lunch")]);

        // Words in the body text are found as well as words in the subject.
        Assert.Equal(["1"], (await _cache.SearchMessagesAsync(Acc, "INBOX", "budget", 10)).Select(m => m.Id));
        // The query words are separated by a full-width space and still match, regardless of case.
        Assert.Equal(["1"], (await _cache.SearchMessagesAsync(Acc, "INBOX", "quarterly　report", 10)).Select(m => m.Id));
        Assert.Empty(await _cache.SearchMessagesAsync(Acc, "INBOX", "invoice", 10));
        // A blank query returns nothing rather than every row.
        Assert.Empty(await _cache.SearchMessagesAsync(Acc, "INBOX", "  ", 10));
        // Search is scoped to one folder, so the word stored under INBOX is not found under Other.
        Assert.Empty(await _cache.SearchMessagesAsync(Acc, "Other", "budget", 10));
    }

    [Fact]
    public async Task Folder_state_is_kept_and_a_cleared_folder_loses_its_messages()
    {
        // A folder that was never given a state reads as (0, 0).
        Assert.Equal(new FolderCacheState(0, 0), await _cache.GetFolderStateAsync(Acc, "INBOX"));
        await _cache.UpsertMessagesAsync(Acc, "INBOX", [Msg("1", 1, "findme")]);
        await _cache.SetFolderStateAsync(Acc, "INBOX", 7, 41);
        Assert.Equal(new FolderCacheState(7, 41), await _cache.GetFolderStateAsync(Acc, "INBOX"));

        // A new UIDVALIDITY: the client clears the folder, then stores the new state.
        await _cache.ClearFolderAsync(Acc, "INBOX");
        await _cache.SetFolderStateAsync(Acc, "INBOX", 8, 2);

        Assert.Equal(0, await _cache.CountAsync(Acc, "INBOX"));
        // Clearing the folder also removes its message from the search index.
        Assert.Empty(await _cache.SearchMessagesAsync(Acc, "INBOX", "findme", 10));
        Assert.Equal(new FolderCacheState(8, 2), await _cache.GetFolderStateAsync(Acc, "INBOX"));
    }

    [Fact]
    public async Task Account_wide_queries_match_related_ids_subjects_kinds_and_participants()
    {
        // Sent is given the Sent kind so that the kind-based query below can find it.
        await _cache.SetFoldersAsync(Acc, [new MailFolder { Id = "Sent", Name = "Sent", Kind = MailFolderKind.Sent }]);
        var reply = Msg("5", 4, "Re: 50% off", from: "me@mine.org");
        reply.InReplyTo = "<1@example.com>";
        await _cache.UpsertMessagesAsync(Acc, "Sent", [reply]);
        await _cache.UpsertMessagesAsync(Acc, "INBOX", [Msg("1", 1, "500 off", from: "ann@sub.example.com"), Msg("2", 2, "other")]);

        // The reply matches through its In-Reply-To and message 1 through its own Message-ID; the
        // newer reply comes first.
        Assert.Equal(["5", "1"], (await _cache.GetRelatedMessagesAsync(Acc, ["<1@example.com>"], 10)).Select(m => m.Id));
        // Only "Re: 50% off" matches, so the percent sign is taken literally and "500 off" is not
        // picked up.
        Assert.Equal(["5"], (await _cache.GetMessagesBySubjectAsync(Acc, "50%", 10)).Select(m => m.Id));
        // The since bound includes a message dated exactly at it.
        Assert.Equal(["5"], (await _cache.GetMessagesSinceAsync(Acc, [MailFolderKind.Sent], reply.Date, 10)).Select(m => m.Id));
        var host = MailParticipantFilter.For(MailParticipantMatch.Host, "x@sub.example.com");
        Assert.Equal(["1"], (await _cache.GetMessagesByParticipantAsync(Acc, host, 10)).Select(m => m.Id));
    }

    [Fact]
    public void Sent_folder_is_the_marked_one_else_the_first_named_sent()
    {
        (string Name, bool Marked)[] folders = [("INBOX", false), ("INBOX/Sent Items", false), ("Sent", false), ("Outbox", true)];
        // A folder marked as sent wins over any name.
        Assert.Equal("Outbox", SentFolderPicker.Pick(folders.Select(f => Tuple.Create(f.Name, f.Marked)), f => f.Item2, f => f.Item1).Item1);
        // Without a mark, the first sent-like name in input order is chosen, so the nested
        // "INBOX/Sent Items" wins over "Sent".
        Assert.Equal("INBOX/Sent Items", SentFolderPicker.Pick(folders[..3].Select(f => Tuple.Create(f.Name, f.Marked)), f => f.Item2, f => f.Item1).Item1);
        // With no marked or sent-like folder, the picker returns null.
        Assert.Null(SentFolderPicker.Pick(folders[..1].Select(f => Tuple.Create(f.Name, f.Marked)), f => f.Item2, f => f.Item1));
    }
}
