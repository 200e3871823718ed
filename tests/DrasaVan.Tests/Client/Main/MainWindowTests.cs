using System.Collections.Concurrent;
using System.IO.Compression;
using System.Net;
using System.Net.Sockets;
using DrasaVan.Core.Cache;
using DrasaVan.Core.Models;
using DrasaVan.License;
using DrasaVan.Licensing;
using DrasaVan.Localization;
using DrasaVan.Platform;
using DrasaVan.Providers.Mail.Imap;
using DrasaVan.Services;
using DrasaVan.Tests.Imap;
using DrasaVan.ViewModels;
using DrasaVan.Views;
using MailKit;
using MimeKit;
using static DrasaVan.Tests.Imap.MailServerFixture;

namespace DrasaVan.Tests.Client.Main;

/// <summary>
/// The main window's jobs, through its view model joined as App.xaml.cs joins it (SQLite cache,
/// JSON account store and secret protector in a temp folder, the IMAP provider factory) against dovecot.
/// </summary>
[Collection(MailServerCollection.Name)]
public sealed class MainWindowTests(MailServerFixture server) : IDisposable
{
    private readonly TempDir _dir = new();
    private readonly List<IDisposable> _started = [];
    private readonly Dialogs _dialogs = new();
    private SqliteMailCache _cache = null!;

    private JsonAccountStore Store => new(_dir.File("accounts.json"));

    private SecretProtector Protector => new(_dir.File("secret.key"));

    /// <summary>A new dovecot user with the given mail, stored as the client's one account.</summary>
    private async Task<string> UserAsync(params MimeMessage[] mail)
    {
        var user = server.CreateUser();
        foreach (var message in mail)
            await server.DeliverAsync(user, message, message.Subject.StartsWith("seen") ? MessageFlags.Seen : MessageFlags.None);
        await SaveAccountAsync(user, Password);
        return user;
    }

    private async Task SaveAccountAsync(string user, string password)
    {
        var account = server.Account(user);
        account.ImapSmtp.EncryptedPassword = Protector.Protect(password);
        await Store.SaveAsync([account]);
    }

    /// <summary>Changes the stored account (same id, so the cache still holds its folders).</summary>
    private async Task EditStoredAccountAsync(Action<ImapSmtpSettings> edit)
    {
        var account = (await Store.LoadAsync()).Single();
        edit(account.ImapSmtp);
        await Store.SaveAsync([account]);
    }

    /// <summary>Starts the client and waits for the start (accounts, folders, the inbox listed).</summary>
    private async Task<MainWindowViewModel> StartAsync(int messages = -1, TimeSpan? refresh = null, string? cacheFile = null)
    {
        _cache = new SqliteMailCache(cacheFile ?? _dir.File("cache.db"));
        await _cache.InitializeAsync();
        var vm = new MainWindowViewModel(Store, new ImapMailProviderFactory(Protector), _cache, dialogs: _dialogs, launcher: _dialogs, licenseGate: new LicenseGate(), refreshPeriod: refresh);
        _started.Add(vm);
        await vm.AccountsLoaded;
        if (messages >= 0)
            await UntilAsync(vm, () => vm.Messages.Count == messages && vm.StatusText.Contains(messages.ToString()));
        return vm;
    }

    private static async Task UntilAsync(object vm, Func<bool> condition)
    {
        for (var i = 0; i < 200 && !condition(); i++)
            await Task.Delay(50);
        Assert.True(condition(), "Timed out; status: " + ((vm as MainWindowViewModel)?.StatusText ?? (vm as AccountsListViewModel)?.StatusText));
    }

    private static MimeMessage Dated(string subject, int day, string text = "Hello")
    {
        var message = Message(subject, text);
        message.Date = new DateTimeOffset(2025, 1, day, 9, 0, 0, TimeSpan.Zero);
        return message;
    }

    private static string[] Subjects(IEnumerable<MessageViewModel> list) => list.Select(m => m.Subject).ToArray();

    private static MessageViewModel Row(MainWindowViewModel vm, string subject) => vm.Messages.Single(m => m.Subject == subject);

    private async Task<string[]> ServerSubjectsAsync(string user, string folder)
    {
        using var client = await server.OpenAsync(user);
        var f = client.GetFolder(folder);
        await f.OpenAsync(FolderAccess.ReadOnly);
        return f.Count == 0 ? [] : (await f.FetchAsync(0, -1, MessageSummaryItems.Envelope)).Select(s => s.Envelope.Subject).ToArray();
    }

    [Fact]
    public async Task ListsFoldersFromTheServerThenFromTheCacheOnTheNextStart()
    {
        await UserAsync();
        using (var first = await StartAsync())
        {
            Assert.Equal(["Drafts", "INBOX", "Sent", "Trash"], first.Accounts.Single().Folders.Select(f => f.Folder.Id).Order());
            Assert.Equal(MailFolderKind.Inbox, first.SelectedFolder?.Kind);
        }

        // The next start cannot reach the server: the folders come from the cache.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        await EditStoredAccountAsync(s => s.ImapPort = ((IPEndPoint)listener.LocalEndpoint).Port);
        listener.Stop();
        var next = await StartAsync();
        Assert.Equal(["Drafts", "INBOX", "Sent", "Trash"], next.Accounts.Single().Folders.Select(f => f.Folder.Id).Order());
    }

    [Fact]
    public async Task ListsAFoldersMessagesNewestFirst()
    {
        await UserAsync(Dated("old", 1), Dated("new", 20), Dated("mid", 10));
        var vm = await StartAsync(3);
        Assert.Equal(["new", "mid", "old"], Subjects(vm.MessagesView));
    }

    [Fact]
    public async Task ReadingAMessageShowsItsBodyAndSetsTheReadFlagOnTheServer()
    {
        var user = await UserAsync(Message("letter", "The body text"));
        var vm = await StartAsync(1);

        vm.SelectedMessage = vm.Messages[0];

        await UntilAsync(vm, () => vm.Preview.Body.Contains("The body text") && vm.Messages[0].IsRead);
        using var client = await server.OpenAsync(user);
        await client.Inbox.OpenAsync(FolderAccess.ReadOnly);
        var summary = Assert.Single(await client.Inbox.FetchAsync(0, -1, MessageSummaryItems.Flags));
        Assert.True(summary.Flags!.Value.HasFlag(MessageFlags.Seen));
    }

    [Fact]
    public async Task SearchListsTheMatchingMessagesAndClearingItListsTheFolderAgain()
    {
        await UserAsync(Message("invoice march"), Message("holiday plans"), Message("invoice april"));
        var vm = await StartAsync(3);

        vm.SearchQuery = "invoice";
        await UntilAsync(vm, () => vm.IsSearchActive && vm.Messages.Count == 2);
        Assert.All(vm.Messages, m => Assert.StartsWith("invoice", m.Subject));

        vm.SearchQuery = "";
        await UntilAsync(vm, () => !vm.IsSearchActive && vm.Messages.Count == 3);
    }

    [Fact]
    public async Task ASearchWithoutHitsSaysSoAndShowsAnEmptyList()
    {
        await UserAsync(Message("holiday plans"));
        var vm = await StartAsync(1);

        vm.SearchQuery = "zebra";
        await UntilAsync(vm, () => vm.IsSearchActive && vm.Messages.Count == 0);
        Assert.Contains("zebra", vm.StatusText);

        // One or two letters are refused and leave the list as it is.
        vm.SearchQuery = "ho";
        await UntilAsync(vm, () => vm.StatusText != "" && !vm.StatusText.Contains("zebra"));
        Assert.Empty(vm.Messages);
    }

    [Fact]
    public async Task UnreadOnlyHidesTheReadMessages()
    {
        await UserAsync(Message("seen one"), Message("unread one"));
        var vm = await StartAsync(2);

        vm.UnreadOnly = true;
        Assert.Equal(["unread one"], Subjects(vm.MessagesView));
        vm.UnreadOnly = false;
        Assert.Equal(2, vm.MessagesView.Count);
    }

    [Fact]
    public async Task DeleteMovesToTheTrashDeleteInTheTrashRemovesAndMoveReachesTheChosenFolderOnTheServer()
    {
        var user = await UserAsync(Message("to delete"), Message("to move"));
        using (var client = await server.OpenAsync(user))
            await client.GetFolder(client.PersonalNamespaces[0]).CreateAsync("Projects", true);
        var vm = await StartAsync(2);

        vm.SelectedMessage = Row(vm, "to delete");
        await vm.DeleteSelectedMessageCommand.ExecuteAsync(null);
        vm.SelectedMessage = Row(vm, "to move");
        await vm.MoveSelectedMessageToFolderCommand.ExecuteAsync(vm.Accounts.Single().Folders.Single(f => f.Folder.Id == "Projects"));

        Assert.Empty(vm.Messages);
        Assert.Empty(await ServerSubjectsAsync(user, "INBOX"));
        Assert.Equal(["to delete"], await ServerSubjectsAsync(user, "Trash"));
        Assert.Equal(["to move"], await ServerSubjectsAsync(user, "Projects"));

        // Deleted again from the trash, it leaves the server.
        vm.SelectedFolder = vm.Accounts.Single().Folders.Single(f => f.Kind == MailFolderKind.Trash);
        await UntilAsync(vm, () => vm.Messages.Count == 1);
        vm.SelectedMessage = Row(vm, "to delete");
        await vm.DeleteSelectedMessageCommand.ExecuteAsync(null);
        Assert.Empty(await ServerSubjectsAsync(user, "Trash"));
    }

    [Fact]
    public async Task AnAccountIsAddedEditedAndRemovedInTheAccountStore()
    {
        var user = server.CreateUser();
        await server.DeliverAsync(user, Message("welcome"));
        var accounts = new AccountsListViewModel(Store, Protector);
        await accounts.LoadCommand.ExecuteAsync(null);
        accounts.AddCommand.Execute(null);
        var edit = accounts.EditViewModel!;
        (edit.DisplayName, edit.EmailAddress, edit.UserName, edit.Password) = ("Home", user, user, Password);
        (edit.ImapHost, edit.ImapPort, edit.ImapUseSsl) = ("127.0.0.1", server.ImapPort, false);
        (edit.SmtpHost, edit.SmtpPort, edit.SmtpUseStartTls) = ("127.0.0.1", server.SmtpPort, false);
        edit.SaveCommand.Execute(null);
        await UntilAsync(accounts, () => accounts.StatusText != Strings.Account_Status_Saving);

        // The main window starts with the stored account and lists its inbox.
        var vm = await StartAsync(1);
        Assert.Equal("Home", vm.Accounts.Single().DisplayName);

        edit.DisplayName = "Home mail";
        edit.SaveCommand.Execute(null);
        await UntilAsync(accounts, () => accounts.StatusText != Strings.Account_Status_Saving);
        var stored = Assert.Single(await Store.LoadAsync());
        Assert.Equal(("Home mail", Password), (stored.DisplayName, Protector.Unprotect(stored.ImapSmtp.EncryptedPassword)));

        await accounts.RemoveCommand.ExecuteAsync(null);
        Assert.Empty(await Store.LoadAsync());
    }

    [Fact]
    public async Task AServerThatRefusesThePasswordShowsTheErrorInTheStatusText()
    {
        var user = await UserAsync(Message("never listed"));
        await SaveAccountAsync(user, "wrong");

        var vm = await StartAsync();
        Assert.Contains("Authentication failed", vm.StatusText);
        Assert.Empty(vm.Messages);
    }

    [Fact]
    public async Task WithoutARunningTrialTheCachedMailListsAndNoServerIsReached()
    {
        await UserAsync(Message("cached"));
        await StartAsync(1);
        // Nothing listens on the stored port any more: a connection error would show if a call got through.
        await EditStoredAccountAsync(s => s.ImapPort = FreePort());
        var previous = Environment.GetEnvironmentVariable(LicensePaths.RootEnvVar);
        using var root = new TempDir();
        Environment.SetEnvironmentVariable(LicensePaths.RootEnvVar, root.Path);
        try
        {
            foreach (var ended in new[] { false, true })
            {
                if (ended)
                    TrialFileWriter.Write(LicensePaths.TrialFile(), MachineFingerprint.Compute(), DateTime.UtcNow.AddDays(-15), DateTime.UtcNow.AddDays(-1), "trial-1");
                var vm = await StartAsync();
                await UntilAsync(vm, () => vm.Messages.Count == 1 && vm.StatusText == Strings.Main_Error_SubscriptionLapsed);
                Assert.True(vm.IsReadOnlyCache);
            }
        }
        finally
        {
            Environment.SetEnvironmentVariable(LicensePaths.RootEnvVar, previous);
        }
    }

    private static MimeMessage WithAttachment(string fileName, byte[] content)
    {
        var message = Message("with " + fileName);
        var body = new BodyBuilder { TextBody = "see the file" };
        body.Attachments.Add(fileName, content, new ContentType("application", "octet-stream"));
        message.Body = body.ToMessageBody();
        return message;
    }

    [Fact]
    public async Task AnAttachmentIsSavedToTheChosenPathWithItsBytes()
    {
        await UserAsync(WithAttachment("data.bin", [1, 2, 3, 4]));
        var vm = await StartAsync(1);
        vm.SelectedMessage = vm.Messages[0];
        await UntilAsync(vm, () => vm.Preview.Body.Contains("see the file"));

        (_dialogs.Choice, _dialogs.SavePath) = (AttachmentAction.Save, _dir.File("saved.bin"));
        await vm.DownloadAttachmentCommand.ExecuteAsync(0);

        Assert.Equal([1, 2, 3, 4], File.ReadAllBytes(_dir.File("saved.bin")));
        Assert.Empty(_dialogs.Warnings!);
        Assert.Empty(_dialogs.Shown);
    }

    [Fact]
    public async Task ARiskyAttachmentIsOfferedWithAWarning()
    {
        await UserAsync(WithAttachment("setup.exe", "MZ\0\0"u8.ToArray()));
        var vm = await StartAsync(1);
        vm.SelectedMessage = vm.Messages[0];
        await UntilAsync(vm, () => vm.Preview.Body.Contains("see the file"));

        _dialogs.Choice = AttachmentAction.Cancel;
        await vm.DownloadAttachmentCommand.ExecuteAsync(0);

        Assert.Equal([Strings.AttachmentDialog_Warning_DangerousExtension], _dialogs.Warnings);
    }

    [Fact]
    public async Task HistoryImportFillsTheCacheWithTheMessagesItDidNotHold()
    {
        var user = await UserAsync(Message("recent"));
        using (var client = await server.OpenAsync(user))
            await client.GetFolder(client.PersonalNamespaces[0]).CreateAsync("Archive", true);
        await server.DeliverAsync(user, Dated("older one", 1), folder: "Archive");
        await server.DeliverAsync(user, Dated("older two", 2), folder: "Archive");
        var vm = await StartAsync(1);
        var accountId = vm.Accounts.Single().Account.Id;
        Assert.Equal(0, await _cache.CountAsync(accountId, "Archive"));

        await vm.ImportHistoryCommand.ExecuteAsync(null);

        Assert.Equal(["older one", "older two"], (await _cache.GetMessagesAsync(accountId, "Archive", 0, 10)).Select(m => m.Subject).Order());
        Assert.Equal(1, await _cache.CountAsync(accountId, "INBOX"));
        Assert.Contains("2", vm.StatusText);
    }

    [Fact]
    public async Task AMessageDeletedFromTheCacheIsRecoveredFromTheServer()
    {
        await UserAsync(Message("kept"), Message("lost"));
        var vm = await StartAsync(2);
        var accountId = vm.Accounts.Single().Account.Id;
        await _cache.DeleteMessageAsync(accountId, "INBOX", Row(vm, "lost").Uid);

        await vm.RecoverMissingMessagesCommand.ExecuteAsync(null);

        Assert.Equal(["kept", "lost"], (await _cache.GetMessagesAsync(accountId, "INBOX", 0, 10)).Select(m => m.Subject).Order());
    }

    [Fact]
    public async Task AnAccountBackupIsExportedAndReadBack()
    {
        await UserAsync(Message("kept for later", "The body text"));
        var vm = await StartAsync(1);
        vm.SelectedMessage = vm.Messages[0];
        await UntilAsync(vm, () => vm.Messages[0].IsRead);

        _dialogs.SavePath = _dir.File("backup.zip");
        await vm.ExportAccountBackupCommand.ExecuteAsync(vm.Accounts.Single());

        using var zip = ZipFile.OpenRead(_dir.File("backup.zip"));
        var entry = Assert.Single(zip.Entries);
        Assert.StartsWith("INBOX/", entry.FullName);
        var text = new StreamReader(entry.Open()).ReadToEnd();
        Assert.Contains("# kept for later", text);
        Assert.Contains("The body text", text);
    }

    [Fact]
    public async Task SearchAndSelectionChangeTheListAndPreviewOnlyOnTheViewModelsThread()
    {
        await UserAsync(Message("invoice march", "The body text"), Message("holiday plans"));
        var ui = new UiThread();
        var offThread = new ConcurrentBag<string>();
        await ui.RunAsync(async () =>
        {
            var vm = await StartAsync(2);
            vm.Messages.CollectionChanged += () => { if (!ui.IsCurrent) offThread.Add("Messages"); };
            vm.Preview.PropertyChanged += (_, e) => { if (!ui.IsCurrent) offThread.Add(e.PropertyName!); };
            vm.SearchQuery = "invoice";
            await UntilAsync(vm, () => vm.IsSearchActive && vm.Messages.Count == 1);
            vm.SelectedMessage = vm.Messages[0];
            await UntilAsync(vm, () => vm.Preview.Body.Contains("The body text"));
        });
        Assert.Empty(offThread);
    }

    [Fact]
    public async Task MailArrivingOnTheServerIsListedInTheOpenFolderWithoutReselectingIt()
    {
        var user = await UserAsync(Message("first", "First body"));
        await new UiThread().RunAsync(async () =>
        {
            var vm = await StartAsync(1, refresh: TimeSpan.FromSeconds(1));
            var folder = vm.SelectedFolder;
            vm.SelectedMessage = vm.Messages[0];
            await UntilAsync(vm, () => vm.Messages[0].IsRead);
            await vm.MarkSelectedReadCommand.ExecuteAsync("False");

            await server.DeliverAsync(user, Message("second"));
            await UntilAsync(vm, () => vm.Messages.Count == 2);
            await Task.Delay(1500);
            Assert.Same(folder, vm.SelectedFolder);
            Assert.Equal("first", vm.SelectedMessage?.Subject);
            Assert.Contains("First body", vm.Preview.Body);
        });
        using var client = await server.OpenAsync(user);
        await client.Inbox.OpenAsync(FolderAccess.ReadOnly);
        var first = (await client.Inbox.FetchAsync(0, -1, MessageSummaryItems.Envelope | MessageSummaryItems.Flags)).Single(s => s.Envelope.Subject == "first");
        Assert.False(first.Flags!.Value.HasFlag(MessageFlags.Seen));
    }

    [Fact]
    public async Task TheDataFolderIsZippedWhileTheCacheIsOpen()
    {
        await UserAsync(Message("kept"));
        Directory.CreateDirectory(Paths.Root);
        var vm = await StartAsync(1, cacheFile: Paths.CacheDatabase);

        _dialogs.SavePath = _dir.File("data.zip");
        vm.ExportZipBackupCommand.Execute(null);

        ZipFile.ExtractToDirectory(_dir.File("data.zip"), _dir.File("restored"));
        await using var restored = new SqliteMailCache(_dir.File("restored/cache.db"));
        await restored.InitializeAsync();
        Assert.Equal(1, await restored.CountAsync(vm.Accounts.Single().Account.Id, "INBOX"));
    }

    public void Dispose()
    {
        foreach (var vm in _started)
            vm.Dispose();
        _dir.Dispose();
    }

    /// <summary>One thread running the posted work in turn, as WPF's dispatcher does.</summary>
    private sealed class UiThread : SynchronizationContext
    {
        private readonly BlockingCollection<Action> _work = [];
        private readonly Thread _thread;

        public UiThread()
        {
            _thread = new Thread(() =>
            {
                SetSynchronizationContext(this);
                foreach (var work in _work.GetConsumingEnumerable())
                    work();
            }) { IsBackground = true };
            _thread.Start();
        }

        public bool IsCurrent => Thread.CurrentThread == _thread;

        public override void Post(SendOrPostCallback d, object? state) => _work.Add(() => d(state));

        public Task RunAsync(Func<Task> body)
        {
            var started = new TaskCompletionSource<Task>();
            Post(_ => started.SetResult(body()), null);
            return started.Task.Unwrap();
        }
    }

    /// <summary>The user's side of the dialogs: the save path and attachment choice it is given; what it was shown.</summary>
    private sealed class Dialogs : IUserDialogService, IExternalLauncher
    {
        public string? SavePath;
        public AttachmentAction? Choice;
        public IReadOnlyList<string>? Warnings;
        public List<string> Shown = [];

        public string? PickSaveFilePath(string suggestedFileName) => SavePath;
        public void ShowWarning(string message) => Shown.Add(message);
        public void ShowError(string message) => Shown.Add(message);
        public AttachmentAction? PromptAttachmentAction(string fileName, string contentType, long size, IReadOnlyList<string> warnings)
        {
            Warnings = warnings;
            return Choice;
        }
        public bool Confirm(ConfirmViewModel question) => false;
        public void Open(string target) => Shown.Add(target);
    }
}
