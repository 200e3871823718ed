using DrasaVan.Core.Cache;
using DrasaVan.Core.Models;
using DrasaVan.Core.Threading;
using DrasaVan.Services;
using DrasaVan.ViewModels;

namespace DrasaVan.Tests.Client.More;

/// <summary>The thread graph and the ball board over a real cache in a temp folder.</summary>
public sealed class BallBoardAndThreadGraphTests : IAsyncLifetime
{
    private const string Acc = "acc";
    private const string Me = "me@mine.example";
    private readonly TempDir _dir = new();
    private readonly DateTimeOffset _now = DateTimeOffset.UtcNow;
    private readonly Windows _windows = new();
    private readonly List<MailMessage> _opened = [];
    private SqliteMailCache _cache = null!;

    public async Task InitializeAsync()
    {
        _cache = new SqliteMailCache(_dir.File("cache.db"));
        await _cache.InitializeAsync();
        await _cache.SetFoldersAsync(Acc, [
            new MailFolder { Id = "INBOX", Name = "Inbox", FullPath = "INBOX", Kind = MailFolderKind.Inbox },
            new MailFolder { Id = "Sent", Name = "Sent", FullPath = "Sent", Kind = MailFolderKind.Sent },
        ]);
    }

    public async Task DisposeAsync()
    {
        await _cache.DisposeAsync();
        _dir.Dispose();
    }

    private MailMessage Msg(string id, string folder, double hoursAgo, string subject, string from, string to, string? inReplyTo = null) => new()
    {
        Id = id, FolderId = folder, MessageId = $"<{id}@x>", Subject = subject, Date = _now.AddHours(-hoursAgo),
        From = new MailAddress { Address = from }, To = [new MailAddress { Address = to }],
        InReplyTo = inReplyTo is null ? null : $"<{inReplyTo}@x>", References = inReplyTo is null ? [] : [$"<{inReplyTo}@x>"],
    };

    private Task Cache(string folder, params MailMessage[] messages) => _cache.UpsertMessagesAsync(Acc, folder, messages);

    private async Task<BallBoardViewModel> BoardAsync()
    {
        var board = new BallBoardViewModel(_cache, _windows, Acc, [Me], m => { _opened.Add(m); return Task.CompletedTask; }, null, () => _now);
        await board.Refresh();
        return board;
    }

    private static string[] Ids(IEnumerable<BallBoardCard> cards) => cards.Select(c => c.LatestMessage.Id).ToArray();

    [Fact]
    public async Task Thread_graph_lays_out_the_cached_thread_around_its_seed()
    {
        await Cache("INBOX", Msg("a", "INBOX", 9, "Plan", "ann@other.example", Me),
            Msg("c", "INBOX", 3, "Re: Plan", "cy@other.example", Me, "a"),
            Msg("z", "INBOX", 1, "Unrelated", "zed@other.example", Me));
        await Cache("Sent", Msg("b", "Sent", 6, "Re: Plan", Me, "ann@other.example", "a"));
        var seed = (await _cache.GetMessagesAsync(Acc, "INBOX", 0, 10)).Single(m => m.Id == "c");
        var graph = new ThreadGraphViewModel(_cache, seed, null, [Me], null, null,
            (acc, folder, uid, _) => Task.FromResult<MailMessage?>(new MailMessage { TextBody = $"body of {acc}/{folder}/{uid}" }));

        await graph.LoadAsync();

        Assert.Equal(["a", "b", "c"], graph.Rows.Select(r => r.Message.Id));
        Assert.Equal([false, true, false], graph.Rows.Select(r => r.IsMine));
        // a starts lane 0; b goes on in it; c forks off a beside b into lane 1.
        Assert.Equal([(0, -1), (0, 0), (1, 0)], graph.Rows.Select(r => (r.Lane, r.ParentLane)));
        Assert.Same(graph.Rows[2], graph.SelectedRow);
        Assert.True(graph.SelectedRow!.IsSeed);
        Assert.Equal("body of acc/INBOX/c", graph.SelectedBody);
    }

    [Fact]
    public async Task Ball_board_puts_each_cached_conversation_in_its_column()
    {
        await Cache("INBOX", Msg("q", "INBOX", 5, "Question", "ann@other.example", Me),
            Msg("a", "INBOX", 9, "Offer", "bob@other.example", Me),
            Msg("n", "INBOX", 4, "Receipt", "noreply@shop.example", Me));
        await Cache("Sent", Msg("r", "Sent", 2, "Re: Offer", Me, "bob@other.example", "a"));

        var board = await BoardAsync();

        Assert.Equal(["q"], Ids(board.ActionCards));
        var waiting = Assert.Single(board.WaitingCards);
        Assert.Equal(("r", "bob@other.example", 2), (waiting.LatestMessage.Id, waiting.CounterpartAddress, waiting.MessageCount));
        Assert.Equal(["n"], Ids(board.SomedayCards));
        await board.OpenNextCommand.ExecuteAsync(null);
        Assert.Equal("q", Assert.Single(_opened).Id);
    }

    [Fact]
    public async Task Settling_and_snoozing_are_kept_in_the_cache_and_move_the_card()
    {
        await Cache("INBOX", Msg("q", "INBOX", 5, "Question", "ann@other.example", Me),
            Msg("o", "INBOX", 3, "Offer", "bob@other.example", Me));
        var board = await BoardAsync();
        Assert.Equal(["q", "o"], Ids(board.ActionCards));

        await board.SettleCommand.ExecuteAsync(board.ActionCards[0]);
        await board.SnoozeHourCommand.ExecuteAsync(board.ActionCards.Single(c => c.LatestMessage.Id == "o"));

        var pins = (await _cache.GetThreadPinsAsync(Acc)).OrderBy(p => p.ThreadRootId).ToList();
        Assert.Equal([(false, true), (true, false)], pins.Select(p => (p.IsSettled, p.IsSnoozedAt(_now))));
        var reopened = await BoardAsync();
        Assert.Empty(reopened.ActionCards.Concat(reopened.WaitingCards));
        Assert.Equal(["q"], Ids(reopened.SomedayCards));
        Assert.Equal(["q"], Ids(board.SomedayCards));
    }

    [Fact]
    public async Task Exclusion_rule_hides_the_card_is_listed_and_removed()
    {
        await Cache("INBOX", Msg("q", "INBOX", 5, "Question", "ann@other.example", Me));
        var board = await BoardAsync();

        await board.ExcludeDomainCommand.ExecuteAsync(Assert.Single(board.ActionCards));
        Assert.Empty(board.ActionCards.Concat(board.WaitingCards).Concat(board.SomedayCards));

        board.ShowExcludedRulesCommand.Execute(null);
        var rules = _windows.ExcludedRules!;
        await rules.ReloadAsync();
        var item = Assert.Single(rules.Rules);
        Assert.Equal((ExcludedRuleKind.Domain, "other.example"), (item.Kind, item.Value));

        await rules.RemoveRuleCommand.ExecuteAsync(item);
        Assert.Empty(rules.Rules);
        Assert.Empty(await _cache.GetExcludedRulesAsync(Acc));
        Assert.Equal(["q"], Ids(board.ActionCards));
    }

    private sealed class Windows : IWindowService
    {
        public ExcludedRulesViewModel? ExcludedRules { get; private set; }
        public void ShowExcludedRules(ExcludedRulesViewModel vm) => ExcludedRules = vm;
        public void ShowThreadGraph(ThreadGraphViewModel thread) { }
        public bool IsBallBoardOpen => false;
        public void ShowBallBoard(BallBoardViewModel vm) { }
        public void ShowPreferences(PreferencesViewModel viewModel) { }
        public void ShowCompose(ComposeViewModel viewModel) { }
        public void ShowTemplateManager(TemplateManagerViewModel viewModel) { }
        public void ShowAbout() { }
        public void ShowHelp() { }
        public void ShowLicense() { }
        public void ShowAccounts() { }
        public void ShutDown() { }
    }
}
