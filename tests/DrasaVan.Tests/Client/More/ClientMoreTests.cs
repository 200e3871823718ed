using System.Diagnostics;
using System.Net;
using System.Reflection;
using System.Text;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Cache;
using DrasaVan.Core.Models;
using DrasaVan.License;
using DrasaVan.Licensing;
using DrasaVan.Licensing.Updates;
using DrasaVan.Services;
using DrasaVan.ViewModels;

namespace DrasaVan.Tests.Client.More;

public class ClientMoreTests
{
    [Fact]
    public void Licence_gate_reads_the_installer_trial_and_refuses_every_licence()
    {
        using var dir = new TempDir();
        var now = new DateTime(2026, 1, 10, 12, 0, 0, DateTimeKind.Utc);
        var gate = new LicenseGate(dir.Path, () => now);
        Assert.Equal(new TrialState(OperationMode.Blocked, TrialStatus.NotStarted, null, null), gate.TrialState);

        TrialFileWriter.Write(LicensePaths.TrialFile(dir.Path), "hash", now.AddDays(-4), now.AddDays(10).AddHours(-1), "trial-1");
        Assert.Equal(new TrialState(OperationMode.Full, TrialStatus.Active, 10, null), gate.TrialState);

        // A licence token cannot be verified (no public key), so the trial still decides.
        File.WriteAllText(LicensePaths.LicenseFile(dir.Path), "some.token.value");
        now = now.AddDays(11);
        Assert.Equal(new TrialState(OperationMode.ReadOnly, TrialStatus.Expired, 0, null), gate.TrialState);
    }

    [Fact]
    public async Task Update_check_asks_the_configured_server_and_runs_the_installer_as_its_help_says()
    {
        using var dir = new TempDir();
        using var server = new HttpListener();
        int port = Random.Shared.Next(20000, 60000);
        var prefix = $"http://127.0.0.1:{port}/";
        server.Prefixes.Add(prefix);
        server.Start();
        var serving = Task.Run(async () =>
        {
            for (int i = 0; i < 2; i++)
            {
                var context = await server.GetContextAsync();
                var body = context.Request.Url!.AbsolutePath == "/latest.json"
                    ? Encoding.UTF8.GetBytes("""{"version":"9.1.0","critical":false,"installerUrl":"/setup.exe"}""")
                    : [(byte)'M', (byte)'Z', 1, 2];
                await context.Response.OutputStream.WriteAsync(body);
                context.Response.Close();
            }
        });

        var client = UpdateClient.FromFeedUrl(prefix + "latest.json")!;
        var check = await client.CheckAsync();
        Assert.Equal(new UpdateCheck(UpdateVerdict.UpdateAvailable, "9.1.0", new Uri(prefix + "setup.exe")), check);
        var setup = await client.DownloadAsync(check);
        Assert.Equal([(byte)'M', (byte)'Z', 1, 2], File.ReadAllBytes(setup));
        await serving;

        var start = UpdateClient.InstallerStartInfo(setup, 4242, "c1");
        Assert.Equal(["--silent", "--update", "--wait-for-pid", "4242", "--relaunch", "--correlation-id", "c1"], start.ArgumentList);
        Assert.Null(UpdateClient.FromFeedUrl(""));
    }

    [Fact]
    public void Update_result_left_by_the_installer_is_shown_once_on_the_next_start()
    {
        using var dir = new TempDir();
        var resultPath = dir.File("update-result.json");
        new UpdateResult("c1", "1.0.0", "1.1.0", 5, UpdateStep.WaitForExit, DateTime.UtcNow).TryWrite(resultPath);
        var notice = new UpdateNoticeViewModel(new UpdateClient(new Uri("http://127.0.0.1:1/")), null, dir.File("state.json"), resultPath);

        notice.LoadState();
        Assert.True(notice.IsVisible);
        Assert.Contains(UpdateNoticeViewModel.DescribeExitCode(5), notice.Message);
        Assert.False(File.Exists(resultPath));
    }

    [Fact]
    public async Task Sent_addresses_are_suggested_by_address_domain_or_name_most_used_first()
    {
        using var dir = new TempDir();
        var history = new AddressHistory(dir.File("history.json"));
        await history.RecordAsync([new MailAddress { Name = "Ann Lee", Address = "ann@corp.example" }, new MailAddress { Address = "bob@corp.example" }]);
        await history.RecordAsync([new MailAddress { Address = "BOB@corp.example" }]);

        Assert.Equal(["bob@corp.example", "ann@corp.example"], (await history.SuggestAsync("corp", 8)).Select(e => e.Address));
        Assert.Equal(["ann@corp.example"], (await history.SuggestAsync("lee", 8)).Select(e => e.Address));
        Assert.Equal(2, (await history.SuggestAsync("b", 8)).Single().UsageCount);
        Assert.Empty(await history.SuggestAsync(" ", 8));
    }

    [Fact]
    public void Theme_change_from_preferences_reaches_listeners_and_is_saved()
    {
        using var dir = new TempDir();
        var settings = new AppSettingsStore(dir.File("settings.json"));
        var theme = new ThemeService(settings);
        int changed = 0;
        theme.ThemeChanged += (_, _) => changed++;
        var preferences = new PreferencesViewModel(settings, theme, null, [], null);

        preferences.SelectedTheme = preferences.ThemeOptions.Single(o => o.Value == AppTheme.Dark);
        preferences.UpdateFeedUrl = " http://127.0.0.1:9/latest.json ";
        preferences.SaveCommand.Execute(null);

        Assert.Equal(1, changed);
        Assert.Equal(AppTheme.Dark, new ThemeService(settings).CurrentTheme);
        Assert.Equal("http://127.0.0.1:9/latest.json", settings.Load().UpdateFeedUrl);
    }

    [Fact]
    public void Language_change_reaches_Strings_and_is_saved()
    {
        using var dir = new TempDir();
        var settings = new AppSettingsStore(dir.File("settings.json"));
        settings.Update(s => s.Language = AppLanguage.English);
        var language = new LanguageService(settings);
        var preferences = new PreferencesViewModel(settings, null, language, [], null);
        var english = DrasaVan.Localization.Strings.Compose_Send;
        try
        {
            preferences.SelectedLanguage = preferences.LanguageOptions.Single(o => o.Value == AppLanguage.Japanese);
            Assert.Equal("送信", DrasaVan.Localization.Strings.Compose_Send);
            Assert.Equal("表示言語を変更しました。", preferences.StatusText);
            Assert.Equal(AppLanguage.Japanese, settings.Load().Language);
        }
        finally
        {
            language.CurrentLanguage = AppLanguage.English;
        }
        Assert.Equal(english, DrasaVan.Localization.Strings.Compose_Send);
    }

    [Fact]
    public async Task Compose_sends_the_chips_records_the_addresses_and_deletes_the_edited_draft()
    {
        using var dir = new TempDir();
        var provider = DispatchProxy.Create<IMailProvider, ProviderRecorder>();
        var account = new AccountViewModel(new MailAccount { Id = "acc", EmailAddress = "me@mine.example" }, provider);
        var history = new AddressHistory(dir.File("history.json"));
        var draft = new MailDraft { Subject = "Hi", To = [new MailAddress { Name = "Ann", Address = "ann@x.example" }], SourceAccountId = "acc", SourceFolderId = "Drafts", SourceMessageId = "7" };
        var compose = new ComposeViewModel([account], account, draft, null, null!, history, null);
        MailDraft? deleted = null;
        bool sent = false;
        compose.OriginalDraftDeleted += (_, d) => deleted = d;
        compose.Sent += (_, _) => sent = true;

        compose.Cc.Add("Bob <bob@y.example>, carl@z.example");
        compose.Body = "text";
        await compose.SendCommand.ExecuteAsync(null);

        var calls = ((ProviderRecorder)(object)provider).Calls;
        var outgoing = (MailDraft)calls.Single(c => c.Name == "SendAsync").Args[0]!;
        Assert.Equal(["ann@x.example"], outgoing.To.Select(a => a.Address));
        Assert.Equal(["bob@y.example", "carl@z.example"], outgoing.Cc.Select(a => a.Address));
        Assert.Equal(["Drafts", "7"], calls.Single(c => c.Name == "DeleteMessageAsync").Args.Take(2));
        Assert.Equal("7", deleted!.SourceMessageId);
        Assert.True(sent);
        Assert.Equal("Bob", (await history.SuggestAsync("bob", 5)).Single().DisplayName);
    }

    public class ProviderRecorder : DispatchProxy
    {
        public List<(string Name, object?[] Args)> Calls { get; } = [];

        protected override object? Invoke(MethodInfo? method, object?[]? args)
        {
            Calls.Add((method!.Name, args ?? []));
            return method.Name switch
            {
                "SendAsync" => Task.FromResult(MailSendResult.Ok),
                _ when method.ReturnType == typeof(Task) => Task.CompletedTask,
                _ when method.ReturnType == typeof(ValueTask) => ValueTask.CompletedTask,
                _ => null,
            };
        }
    }

    public sealed class WithCache : IAsyncLifetime
    {
        private const string Acc = "acc";
        private readonly TempDir _dir = new();
        private readonly DateTimeOffset _now = DateTimeOffset.UtcNow;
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

        [Fact]
        public async Task Ball_board_settles_snoozes_and_excludes_conversations()
        {
            await _cache.UpsertMessagesAsync(Acc, "INBOX", [Msg("q", "INBOX", 5, "Question", "ann@other.example", "me@mine.example")]);
            var opened = new List<MailMessage>();
            var board = new BallBoardViewModel(_cache, new NoWindows(), Acc, ["me@mine.example"], m => { opened.Add(m); return Task.CompletedTask; }, null);

            await board.Refresh();
            var card = Assert.Single(board.ActionCards);
            await board.OpenNextCommand.ExecuteAsync(null);
            Assert.Equal("q", Assert.Single(opened).Id);

            await board.SnoozeHourCommand.ExecuteAsync(card);
            Assert.Empty(board.ActionCards.Concat(board.WaitingCards).Concat(board.SomedayCards));

            await _cache.UpdateThreadStateAsync(Acc, card.ThreadRootId, false, null, true, null);
            await board.SettleCommand.ExecuteAsync(card);
            Assert.Empty(board.ActionCards);

            await board.ExcludeDomainCommand.ExecuteAsync(card);
            Assert.Equal([new DrasaVan.Core.Threading.ExcludedRule(DrasaVan.Core.Threading.ExcludedRuleKind.Domain, "other.example")], await _cache.GetExcludedRulesAsync(Acc));
            Assert.Empty(board.ActionCards.Concat(board.WaitingCards).Concat(board.SomedayCards));
        }

        [Fact]
        public async Task Thread_graph_collects_the_seed_thread_from_the_cache_and_loads_the_selected_body()
        {
            await _cache.UpsertMessagesAsync(Acc, "INBOX", [Msg("a", "INBOX", 9, "Plan", "ann@other.example", "me@mine.example"),
                Msg("c", "INBOX", 3, "Re: Plan", "cy@other.example", "me@mine.example", "a"),
                Msg("z", "INBOX", 1, "Unrelated", "zed@other.example", "me@mine.example")]);
            await _cache.UpsertMessagesAsync(Acc, "Sent", [Msg("b", "Sent", 6, "Re: Plan", "me@mine.example", "ann@other.example", "a")]);
            var seed = (await _cache.GetMessagesAsync(Acc, "INBOX", 0, 10)).Single(m => m.Id == "c");
            var graph = new ThreadGraphViewModel(_cache, seed, null, ["me@mine.example"], null, null,
                (acc, folder, uid, _) => Task.FromResult<MailMessage?>(new MailMessage { TextBody = $"body of {acc}/{folder}/{uid}" }));

            await graph.LoadAsync();

            Assert.Equal(["a", "b", "c"], graph.Rows.Select(r => r.Message.Id));
            Assert.Equal((0, -1), (graph.Rows[0].Lane, graph.Rows[0].ParentLane));
            Assert.Equal([false, true, false], graph.Rows.Select(r => r.IsMine));
            // c forks off a beside b, so it sits in a lane of its own with a's lane as its parent.
            Assert.Equal((1, 0), (graph.Rows[2].Lane, graph.Rows[2].ParentLane));
            Assert.True(graph.SelectedRow!.IsSeed);
            await Task.Delay(50);
            Assert.Equal("body of acc/INBOX/c", graph.SelectedBody);
        }

        private sealed class NoWindows : IWindowService
        {
            public void ShowThreadGraph(ThreadGraphViewModel thread) { }
            public bool IsBallBoardOpen => false;
            public void ShowBallBoard(BallBoardViewModel vm) { }
            public void ShowExcludedRules(ExcludedRulesViewModel vm) { }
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
}
