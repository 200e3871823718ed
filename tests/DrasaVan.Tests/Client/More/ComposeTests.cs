/*
 * Runs the compose window's view model end to end against dovecot and the loopback SMTP server:
 * sending with attachments, drafts, replies, forwards, templates, address history and sender
 * rules. Some tests build a ComposeViewModel directly on one account. Others start the whole main
 * window through StartAsync and catch the compose window it opens through the Windows stub.
 * Delivered mail is checked by reading the user's folders over IMAP in MailAsync. Dialogs records
 * every error and question and answers questions with a preset value, and settings and templates
 * live in JSON files in the per-test directory.
 */
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Cache;
using DrasaVan.Core.Composing;
using DrasaVan.Core.Models;
using DrasaVan.License;
using DrasaVan.Localization;
using DrasaVan.Providers.Mail.Imap;
using DrasaVan.Services;
using DrasaVan.Tests.Imap;
using DrasaVan.ViewModels;
using DrasaVan.Views;
using MailKit;
using MimeKit;
using static DrasaVan.Tests.Imap.MailServerFixture;

namespace DrasaVan.Tests.Client.More;

/// <summary>The compose window's jobs against dovecot and the loopback SMTP server.</summary>
[Collection(MailServerCollection.Name)]
public sealed class ComposeTests(MailServerFixture server) : IDisposable
{
    private readonly TempDir _dir = new();
    private readonly Dialogs _dialogs = new();
    private readonly Windows _windows = new();
    private MainWindowViewModel? _main;
    /// <summary>
    /// Each access opens a new store over the same file, so a read sees what the view model wrote.
    /// </summary>
    private AppSettingsStore Settings => new(_dir.File("settings.json"));
    private TemplateStore Templates => new(_dir.File("templates.json"));

    public void Dispose()
    {
        _main?.Dispose();
        _dir.Dispose();
    }

    /// <summary>Starts the main window's view model as App.xaml.cs joins it, with these users' accounts, and waits for the inbox.</summary>
    private async Task<MainWindowViewModel> StartAsync(int messages, params string[] users)
    {
        var protector = new SecretProtector(_dir.File("secret.key"));
        // Every account gets the fixture password, protected with the same key file the provider
        // factory uses.
        var accounts = users.Select(u => server.Account(u)).ToList();
        accounts.ForEach(a => a.ImapSmtp.EncryptedPassword = protector.Protect(Password));
        var store = new JsonAccountStore(_dir.File("accounts.json"));
        await store.SaveAsync(accounts);
        var cache = new SqliteMailCache(_dir.File("cache.db"));
        await cache.InitializeAsync();
        _main = new MainWindowViewModel(store, new ImapMailProviderFactory(protector), cache, _windows, _dialogs,
            licenseGate: new LicenseGate(), settings: Settings, templates: Templates);
        await _main.AccountsLoaded;
        // Polls for up to about ten seconds for the expected count; a count of 0 passes at once.
        for (var i = 0; i < 200 && _main.Messages.Count < messages; i++) await Task.Delay(50);
        Assert.Equal(messages, _main.Messages.Count);
        return _main;
    }

    /// <summary>
    /// Builds one account's view model without the main window. Passing "wrong" gives the account a
    /// password the server refuses.
    /// </summary>
    private AccountViewModel Account(string user, string password = Password)
    {
        var protector = new SecretProtector(_dir.File("secret.key"));
        var account = server.Account(user, protector.Protect(password));
        return new AccountViewModel(account, new ImapMailProviderFactory(protector).Create(account), new LicenseGate());
    }

    /// <summary>
    /// The compose window sees only this account, with no template store or address history unless
    /// one is given.
    /// </summary>
    private ComposeViewModel Compose(AccountViewModel account, MailDraft draft, ITemplateStore? templates = null, IAddressHistory? history = null) =>
        new([account], account, draft, templates, _dialogs, history, null);

    private async Task<MimeMessage[]> MailAsync(string user, string folder)
    {
        using var client = await server.OpenAsync(user);
        var f = client.GetFolder(folder);
        await f.OpenAsync(FolderAccess.ReadOnly);
        var all = new List<MimeMessage>();
        // Messages are fetched one by one by index, so the array keeps the folder's order.
        for (int i = 0; i < f.Count; i++) all.Add(await f.GetMessageAsync(i));
        return [.. all];
    }

    [Fact]
    public async Task Sends_a_message_with_an_attachment_and_keeps_a_Sent_copy()
    {
        string user = server.CreateUser(), to = server.CreateUser();
        var compose = Compose(Account(user), new MailDraft());
        bool sent = false;
        compose.Sent += (_, _) => sent = true;
        File.WriteAllBytes(_dir.File("data.bin"), [1, 2, 3]);

        compose.To.Add(to);
        compose.Subject = "report";
        compose.Body = "see attached";
        // The file holds bytes 1, 2 and 3, which must come back unchanged after decoding the
        // delivered attachment.
        compose.AddAttachmentFiles([_dir.File("data.bin")]);
        await compose.SendCommand.ExecuteAsync(null);

        // The status text is the assertion's message, so a failed send shows why it failed.
        Assert.True(sent, compose.StatusText);
        Assert.Equal(Strings.Compose_Sent, compose.StatusText);
        var delivered = Assert.Single(await MailAsync(to, "INBOX"));
        var attachment = (MimePart)Assert.Single(delivered.Attachments);
        Assert.Equal(("report", "data.bin"), (delivered.Subject, attachment.FileName));
        using var content = new MemoryStream();
        attachment.Content.DecodeTo(content);
        Assert.Equal([1, 2, 3], content.ToArray());
        // A copy of the sent message lands in the sender's Sent folder.
        Assert.Equal(["report"], (await MailAsync(user, "Sent")).Select(m => m.Subject));
    }

    [Fact]
    public async Task A_saved_draft_opens_again_from_the_Drafts_folder_and_its_next_save_replaces_it()
    {
        var user = server.CreateUser();
        var main = await StartAsync(0, user);
        main.ComposeNewCommand.Execute(null);
        var first = _windows.Compose!;
        first.To.Add("ann@drasavan.test");
        (first.Subject, first.Body) = ("plan", "first");
        await first.SaveDraftCommand.ExecuteAsync(null);
        // An empty status means the draft saved without an error.
        Assert.Equal("", first.StatusText);

        // The draft is read back through the Drafts folder, whose list loads in the background,
        // hence the poll.
        main.SelectedFolder = main.SelectedAccount!.Folders.Single(f => f.Kind == MailFolderKind.Drafts);
        for (var i = 0; i < 200 && main.Messages.Count == 0; i++) await Task.Delay(50);
        main.SelectedMessage = main.Messages.Single();
        await main.EditDraftCommand.ExecuteAsync(null);
        var again = _windows.Compose!;
        // TrimEnd is used because the reloaded body may end with a line break.
        Assert.Equal(("ann@drasavan.test", "plan", "first"), (again.To.Single(), again.Subject, again.Body.TrimEnd()));

        again.Body = "second";
        await again.SaveDraftCommand.ExecuteAsync(null);

        // A single message in Drafts shows that the second save replaced the first rather than
        // adding another.
        var saved = Assert.Single(await MailAsync(user, "Drafts"));
        Assert.Equal("second", saved.TextBody.TrimEnd());
    }

    [Fact]
    public async Task Only_the_templates_fitting_the_drafts_format_are_offered_for_insertion()
    {
        var templates = new TemplateStore(_dir.File("templates.json"));
        var manager = new TemplateManagerViewModel(templates);
        manager.AddCommand.Execute(null);
        manager.Selected!.Body = "Thank you";
        manager.AddCommand.Execute(null);
        (manager.Selected!.Body, manager.IsMarkdown) = ("**Thanks**", true);
        await manager.SaveAsync();
        var compose = Compose(Account(server.CreateUser()), new MailDraft { TextBody = "Hello, regards" }, templates);

        await compose.LoadInsertableTemplatesAsync();
        // A plain-text draft takes plain-text templates only; ComposeWindow puts one in place of the selection.
        Assert.Equal("Thank you", Assert.Single(compose.InsertableTemplates).Body);
    }

    [Fact]
    public async Task Recipients_of_a_send_are_suggested_afterwards()
    {
        var to = server.CreateUser();
        var history = new AddressHistory(_dir.File("history.json"));
        var compose = Compose(Account(server.CreateUser()), new MailDraft { Subject = "hi" }, history: history);

        // The display name is recorded with the address, so a query for "lee" finds it.
        compose.To.Add($"Ann Lee <{to}>");
        await compose.SendCommand.ExecuteAsync(null);

        var suggestion = Assert.Single(await history.SuggestAsync("lee", 8));
        Assert.Equal((to, "Ann Lee", 1), (suggestion.Address, suggestion.DisplayName, suggestion.UsageCount));
        // The most used address comes first, whatever its case; a blank query suggests nothing.
        await history.RecordAsync([new MailAddress { Address = "bob@drasavan.test" }]);
        await history.RecordAsync([new MailAddress { Address = "BOB@drasavan.test" }]);
        // The two records in different case count as one entry with two uses, which ranks it above
        // the earlier recipient's single use.
        Assert.Equal(["bob@drasavan.test", to], (await history.SuggestAsync("drasavan", 8)).Select(e => e.Address));
        Assert.Empty(await history.SuggestAsync(" ", 8));
    }

    [Fact]
    public async Task A_send_the_SMTP_server_refuses_keeps_the_content_and_reports_the_error()
    {
        var to = server.CreateUser();
        // The wrong password makes the send fail.
        var compose = Compose(Account(server.CreateUser(), "wrong"), new MailDraft());
        bool sent = false;
        compose.Sent += (_, _) => sent = true;
        compose.To.Add(to);
        compose.Subject = "kept";
        compose.Body = "still here";

        await compose.SendCommand.ExecuteAsync(null);

        Assert.False(sent);
        Assert.Equal((to, "kept", "still here"), (compose.To.Single(), compose.Subject, compose.Body));
        // The failure is shown exactly once as an error, and the same text is also the status.
        Assert.Equal(compose.StatusText, Assert.Single(_dialogs.Errors));
        // Compares only the text before the format's first placeholder, because the rest carries
        // the server's error.
        Assert.StartsWith(Strings.Compose_SendFailed.Split('{')[0], compose.StatusText);
        // The command stays enabled, so the user can retry the send.
        Assert.True(compose.SendCommand.CanExecute(null));
        Assert.Empty(await MailAsync(to, "INBOX"));
    }

    [Fact]
    public async Task A_reply_from_the_main_window_answers_the_sender_with_quote_and_threading()
    {
        string user = server.CreateUser(), sender = server.CreateUser();
        var original = Message("plan", "see you at noon");
        (original.MessageId, original.From[0]) = ("plan@drasavan.test", MailboxAddress.Parse(sender));
        await server.DeliverAsync(user, original);
        var main = await StartAsync(1, user);
        main.SelectedMessage = main.Messages[0];

        await main.ReplyCommand.ExecuteAsync(null);
        var compose = _windows.Compose!;
        var m = main.Messages[0].Message;
        // The expected subject and quote come from the same service the reply uses, so the test
        // does not depend on the prefix or quote format.
        Assert.Equal((sender, MailReplyComposeService.EnsureSubjectPrefix("plan")), (compose.To.Single(), compose.Subject));
        Assert.Equal(MailReplyComposeService.ComposeReplyQuote(m), compose.Body);
        Assert.Contains("see you at noon", compose.Body);
        await compose.SendCommand.ExecuteAsync(null);

        var delivered = Assert.Single(await MailAsync(sender, "INBOX"));
        Assert.Equal((compose.Subject, "plan@drasavan.test"), (delivered.Subject, delivered.InReplyTo));
        // References lists only the original message's id.
        Assert.Equal(["plan@drasavan.test"], delivered.References);
    }

    [Fact]
    public async Task Forward_carries_the_attachment_over()
    {
        var user = server.CreateUser();
        var message = Message("report");
        var body = new BodyBuilder { TextBody = "see the file" };
        // The bytes 1, 2 and 3 must reach the forward's attachment list unchanged.
        body.Attachments.Add("data.bin", [1, 2, 3], new ContentType("application", "octet-stream"));
        message.Body = body.ToMessageBody();
        await server.DeliverAsync(user, message);
        var main = await StartAsync(1, user);
        main.SelectedMessage = main.Messages[0];

        await main.ForwardCommand.ExecuteAsync(null);

        var attachment = Assert.Single(_windows.Compose!.Attachments);
        Assert.Equal(MailReplyComposeService.EnsureForwardSubjectPrefix("report"), _windows.Compose.Subject);
        Assert.Equal("data.bin", attachment.FileName);
        Assert.Equal([1, 2, 3], attachment.Content);
    }

    [Fact]
    public async Task A_template_starts_a_draft_with_its_subject_and_body()
    {
        // Saved before StartAsync so that the main window has the template when it starts.
        await Templates.SaveAllAsync([new MailTemplate { Name = "thanks", Subject = "Thank you", Body = "Thanks for your help" }]);
        var main = await StartAsync(0, server.CreateUser());

        main.ComposeFromTemplateCommand.Execute(Assert.Single(main.Templates));

        Assert.Equal(("Thank you", "Thanks for your help"), (_windows.Compose!.Subject, _windows.Compose.Body));
    }

    [Fact]
    public async Task A_recipient_in_a_ruled_domain_offers_the_rules_account_as_sender()
    {
        string home = server.CreateUser(), work = server.CreateUser();
        var main = await StartAsync(0, home, work);
        var workAccount = main.Accounts.Single(a => a.Account.EmailAddress == work);
        // The rule's domain is in mixed case and the recipient in lowercase, so the match ignores
        // case.
        Settings.Update(s => s.FromRules.Add(new FromRule(FromRuleKeyKind.Domain, "Client.Example", workAccount.Account.Id)));
        main.ComposeNewCommand.Execute(null);
        var compose = _windows.Compose!;
        // With no rule applied yet, the first account is the sender.
        Assert.Equal(home, compose.SelectedAccount!.Account.EmailAddress);

        // The answer is set before the recipient is added, because the question is asked while the
        // address is being added.
        _dialogs.Answer = true;
        compose.To.Add("ann@client.example");

        Assert.Equal(Strings.Compose_FromRule_SuggestTitle, Assert.Single(_dialogs.Asked).Title);
        // Agreeing switches the sender to the rule's account.
        Assert.Same(workAccount, compose.SelectedAccount);
    }

    [Fact]
    public async Task A_send_from_an_unruled_account_stores_a_rule_when_the_user_agrees()
    {
        string user = server.CreateUser(), to = server.CreateUser();
        var main = await StartAsync(0, user);
        main.ComposeNewCommand.Execute(null);
        var compose = _windows.Compose!;
        compose.To.Add(to);

        // Agreeing stores a rule that links this recipient to the sending account.
        _dialogs.Answer = true;
        await compose.SendCommand.ExecuteAsync(null);

        Assert.Equal(Strings.Compose_FromRule_LearnNewBody, Assert.Single(_dialogs.Asked).Message);
        var rule = Assert.Single(Settings.Load().FromRules);
        // The learned rule matches the exact address, not its domain.
        Assert.Equal(new FromRule(FromRuleKeyKind.Address, to, main.Accounts.Single().Account.Id), rule);
    }

    /// <summary>The compose window the main window opens, kept.</summary>
    private sealed class Windows : IWindowService
    {
        /// <summary>
        /// Keeps only the last compose window; the other windows are ignored.
        /// </summary>
        public ComposeViewModel? Compose;
        public void ShowCompose(ComposeViewModel viewModel) => Compose = viewModel;
        public void ShowThreadGraph(ThreadGraphViewModel thread) { }
        public void ShowBallBoard(BallBoardViewModel vm) { }
        public void ShowExcludedRules(ExcludedRulesViewModel vm) { }
        public void ShowPreferences(PreferencesViewModel viewModel) { }
        public void ShowAbout() { }
        public void ShowHelp() { }
        public void ShowLicense() { }
        public void ShowAccounts() { }
    }

    /// <summary>The message boxes the window would show, recorded; a question gets <see cref="Answer"/>.</summary>
    private sealed class Dialogs : IUserDialogService
    {
        /// <summary>
        /// Returned by every Confirm call; it stays false until a test sets it.
        /// </summary>
        public bool Answer;
        public List<ConfirmViewModel> Asked { get; } = [];
        public List<string> Errors { get; } = [];
        public string? PickSaveFilePath(string suggestedFileName) => null;
        /// <summary>
        /// Warnings and errors go into the same list.
        /// </summary>
        public void ShowWarning(string message) => Errors.Add(message);
        public void ShowError(string message) => Errors.Add(message);
        public AttachmentAction? PromptAttachmentAction(string fileName, string contentType, long size, IReadOnlyList<string> warnings) => null;
        public bool Confirm(ConfirmViewModel question)
        {
            Asked.Add(question);
            return Answer;
        }
    }
}
