/*
 * Drives the main window's view model against a per-test dovecot user and a SQLite cache in a
 * temporary directory, then checks the thread graph and ball board windows it opens. Each test
 * builds mail with Mail and hands it to StartAsync, which delivers it, saves the account and waits
 * until the inbox list shows every message. The Windows stub stands in for both the window and
 * dialog services and keeps the last thread, board and excluded-rules view models, so the tests
 * can drive them. UntilAsync is the shared poll used wherever a view model loads in the
 * background.
 */
using DrasaVan.Core.Cache;
using DrasaVan.Core.Threading;
using DrasaVan.License;
using DrasaVan.Providers.Mail.Imap;
using DrasaVan.Services;
using DrasaVan.Tests.Imap;
using DrasaVan.ViewModels;
using DrasaVan.Views;
using MimeKit;
using static DrasaVan.Tests.Imap.MailServerFixture;

namespace DrasaVan.Tests.Client.More;

/// <summary>The thread graph and the ball board as the main window opens them, over its cache of a dovecot account.</summary>
[Collection(MailServerCollection.Name)]
public sealed class BallBoardAndThreadGraphTests(MailServerFixture server) : IDisposable
{
    /// <summary>
    /// Holds the secret key, the account list and the cache database; Dispose deletes it after the
    /// view model is disposed.
    /// </summary>
    private readonly TempDir _dir = new();
    private readonly Windows _windows = new();
    private readonly string _user = server.CreateUser();
    /// <summary>
    /// Set by StartAsync and read directly by tests to check what the view models persisted.
    /// </summary>
    private SqliteMailCache _cache = null!;
    private MainWindowViewModel? _vm;

    public void Dispose()
    {
        _vm?.Dispose();
        _dir.Dispose();
    }

    private MimeMessage Mail(string id, double hoursAgo, string subject, string? from = null, string? inReplyTo = null, string text = "Hello")
    {
        var message = Message(subject, text);
        (message.MessageId, message.Date) = ($"{id}@x", DateTimeOffset.Now.AddHours(-hoursAgo));
        message.From.Clear();
        message.From.Add(MailboxAddress.Parse(from ?? _user));
        if (inReplyTo is not null)
            message.References.Add(message.InReplyTo = $"{inReplyTo}@x");
        return message;
    }

    /// <summary>Delivers the mail to the user and starts the main window on it, as App.xaml.cs joins it.</summary>
    private async Task<MainWindowViewModel> StartAsync(params MimeMessage[] messages)
    {
        foreach (var message in messages)
            await server.DeliverAsync(_user, message);
        var protector = new SecretProtector(_dir.File("secret.key"));
        var store = new JsonAccountStore(_dir.File("accounts.json"));
        await store.SaveAsync([server.Account(_user, protector.Protect(Password))]);
        _cache = new SqliteMailCache(_dir.File("cache.db"));
        await _cache.InitializeAsync();
        var vm = _vm = new MainWindowViewModel(store, new ImapMailProviderFactory(protector), _cache, _windows, _windows, licenseGate: new LicenseGate());
        await vm.AccountsLoaded;
        // Waits until the count equals the number delivered, so a test never starts on a
        // half-loaded inbox.
        await UntilAsync(() => vm.Messages.Count == messages.Length);
        return vm;
    }

    private static async Task UntilAsync(Func<bool> condition)
    {
        // Checks at most 200 times, 50 ms apart, which is about ten seconds. The assert after the
        // loop checks once more, so a late success still passes and a timeout fails as a plain
        // assertion.
        for (var i = 0; i < 200 && !condition(); i++)
            await Task.Delay(50);
        Assert.True(condition());
    }

    private async Task<BallBoardViewModel> BoardAsync(MainWindowViewModel vm)
    {
        vm.ShowBallBoardCommand.Execute(null);
        // The board the command showed is refreshed before use, so its card lists reflect the
        // cache.
        await _windows.Board!.Refresh();
        return _windows.Board;
    }

    private static string[] Subjects(IEnumerable<BallBoardCard> cards) => cards.Select(c => c.LatestMessage.Subject).ToArray();

    [Fact]
    public async Task Thread_graph_shows_the_selected_messages_thread_and_fetches_a_rows_body()
    {
        // Messages b and c reply to a, b is sent by the test user, and z stands alone. Selecting c
        // must bring in its parent and sibling but not z.
        var vm = await StartAsync(Mail("a", 9, "Plan", "ann@other.example", text: "The first plan"),
            Mail("b", 6, "Re: Plan", inReplyTo: "a"), Mail("c", 3, "Re: Plan", "cy@other.example", "a"), Mail("z", 1, "Unrelated", "zed@other.example"));
        vm.SelectedMessage = vm.Messages.Single(m => m.Message.From.Address == "cy@other.example");

        vm.ShowThreadCommand.Execute(null);
        var graph = _windows.Thread!;
        await graph.LoadAsync();

        // Rows come oldest first: 9, 6 and 3 hours ago.
        Assert.Equal(["Plan", "Re: Plan", "Re: Plan"], graph.Rows.Select(r => r.Subject));
        Assert.Equal([false, true, false], graph.Rows.Select(r => r.IsMine));
        Assert.True(graph.SelectedRow!.IsSeed);
        // Choosing another row loads its body in the background, so the check polls.
        graph.SelectedRow = graph.Rows[0];
        await UntilAsync(() => graph.SelectedBody.Contains("The first plan"));
    }

    [Fact]
    public async Task Settling_and_snoozing_are_kept_in_the_cache_and_move_the_card()
    {
        var vm = await StartAsync(Mail("q", 5, "Question", "ann@other.example"), Mail("o", 3, "Offer", "bob@other.example"));
        var board = await BoardAsync(vm);
        // Both cards start in the action column, with the older Question first.
        Assert.Equal(["Question", "Offer"], Subjects(board.ActionCards));
        await board.OpenNextCommand.ExecuteAsync(null);
        Assert.Contains("Question", _windows.Thread!.Title);

        await board.SettleCommand.ExecuteAsync(board.ActionCards[0]);
        await board.SnoozeHourCommand.ExecuteAsync(board.ActionCards.Single(c => c.LatestMessage.Subject == "Offer"));

        // Pins sort by root id, so "o@x" (Offer) comes before "q@x" (Question). Offer is snoozed
        // but not settled; Question is settled but not snoozed.
        var pins = (await _cache.GetThreadPinsAsync(vm.Accounts.Single().Account.Id)).OrderBy(p => p.ThreadRootId).ToList();
        Assert.Equal([(false, true), (true, false)], pins.Select(p => (p.IsSettled, p.IsSnoozedAt(DateTimeOffset.UtcNow))));
        // A fresh board shows the snoozed Offer in none of the three columns and the settled
        // Question under Someday.
        var reopened = await BoardAsync(vm);
        Assert.Empty(reopened.ActionCards.Concat(reopened.WaitingCards));
        Assert.Equal(["Question"], Subjects(reopened.SomedayCards));

        // Settling a settled thread takes the mark off again.
        await reopened.SettleCommand.ExecuteAsync(reopened.SomedayCards[0]);
        Assert.Equal(["Question"], Subjects(reopened.ActionCards));
    }

    [Fact]
    public async Task Exclusion_rule_hides_the_card_is_listed_and_removed()
    {
        var vm = await StartAsync(Mail("q", 5, "Question", "ann@other.example"));
        var board = await BoardAsync(vm);

        // Excluding by domain takes the sender's domain, other.example, as the rule value.
        await board.ExcludeDomainCommand.ExecuteAsync(Assert.Single(board.ActionCards));
        Assert.Empty(board.ActionCards.Concat(board.WaitingCards).Concat(board.SomedayCards));

        board.ShowExcludedRulesCommand.Execute(null);
        var rules = _windows.ExcludedRules!;
        await rules.ReloadAsync();
        var item = Assert.Single(rules.Rules);
        Assert.Equal((ExcludedRuleKind.Domain, "other.example"), (item.Kind, item.Value));

        await rules.RemoveRuleCommand.ExecuteAsync(item);
        Assert.Empty(rules.Rules);
        Assert.Empty(await _cache.GetExcludedRulesAsync(vm.Accounts.Single().Account.Id));
        // The board opened before the removal gets its card back without BoardAsync being called
        // again.
        Assert.Equal(["Question"], Subjects(board.ActionCards));
    }

    /// <summary>
    /// Passed twice to the main view model, as the window service and as the dialog service.
    /// Confirm always answers no, and the other dialogs do nothing.
    /// </summary>
    private sealed class Windows : IWindowService, IUserDialogService
    {
        public ThreadGraphViewModel? Thread;
        public BallBoardViewModel? Board;
        public ExcludedRulesViewModel? ExcludedRules;

        public void ShowThreadGraph(ThreadGraphViewModel thread) => Thread = thread;
        public void ShowBallBoard(BallBoardViewModel vm) => Board = vm;
        public void ShowExcludedRules(ExcludedRulesViewModel vm) => ExcludedRules = vm;
        public void ShowPreferences(PreferencesViewModel viewModel) { }
        public void ShowCompose(ComposeViewModel viewModel) { }
        public void ShowAbout() { }
        public void ShowHelp() { }
        public void ShowLicense() { }
        public void ShowAccounts() { }
        public string? PickSaveFilePath(string suggestedFileName) => null;
        public void ShowWarning(string message) { }
        public void ShowError(string message) { }
        public AttachmentAction? PromptAttachmentAction(string fileName, string contentType, long size, IReadOnlyList<string> warnings) => null;
        public bool Confirm(ConfirmViewModel question) => false;
    }
}
