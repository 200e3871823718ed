using DrasaVan.Core.Abstractions;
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

    public void Dispose() => _dir.Dispose();

    private AccountViewModel Account(string user, string password = Password)
    {
        var account = server.Account(user, password);
        return new AccountViewModel(account, new ImapMailProviderFactory(new PlainSecretProtector()).Create(account), new LicenseGate());
    }

    private ComposeViewModel Compose(AccountViewModel account, MailDraft draft, ITemplateStore? templates = null, IAddressHistory? history = null) =>
        new([account], account, draft, templates, _dialogs, history, null);

    private async Task<MimeMessage[]> MailAsync(string user, string folder)
    {
        using var client = await server.OpenAsync(user);
        var f = client.GetFolder(folder);
        await f.OpenAsync(FolderAccess.ReadOnly);
        var all = new List<MimeMessage>();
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
        compose.AddAttachmentFiles([_dir.File("data.bin")]);
        await compose.SendCommand.ExecuteAsync(null);

        Assert.True(sent, compose.StatusText);
        Assert.Equal(Strings.Compose_Sent, compose.StatusText);
        var delivered = Assert.Single(await MailAsync(to, "INBOX"));
        var attachment = (MimePart)Assert.Single(delivered.Attachments);
        Assert.Equal(("report", "data.bin"), (delivered.Subject, attachment.FileName));
        using var content = new MemoryStream();
        attachment.Content.DecodeTo(content);
        Assert.Equal([1, 2, 3], content.ToArray());
        Assert.Equal(["report"], (await MailAsync(user, "Sent")).Select(m => m.Subject));
    }

    [Fact]
    public async Task A_saved_draft_opens_again_and_its_next_save_replaces_it()
    {
        var user = server.CreateUser();
        var account = Account(user);
        var first = Compose(account, new MailDraft());
        first.To.Add("ann@drasavan.test");
        first.Subject = "plan";
        first.Body = "first";
        await first.SaveDraftCommand.ExecuteAsync(null);
        Assert.Equal("", first.StatusText);

        // The main window opens a draft with its source ids (MainWindowViewModel.7.cs).
        var uid = Assert.Single((await account.UseProviderAsync(p => p.SyncFolderAsync("Drafts", 0, 0))).NewMessages).Id;
        var m = (await account.UseProviderAsync(p => p.GetMessageAsync("Drafts", uid)))!;
        var again = Compose(account, new MailDraft
        {
            Subject = m.Subject, To = m.To.ToList(), TextBody = m.GetPlainTextBody(),
            SourceAccountId = account.Account.Id, SourceFolderId = m.FolderId, SourceMessageId = m.Id,
        });
        MailDraft? deleted = null;
        again.OriginalDraftDeleted += (_, d) => deleted = d;
        Assert.Equal(("ann@drasavan.test", "plan", "first"), (again.To.Single(), again.Subject, again.Body.TrimEnd()));

        again.Body = "second";
        await again.SaveDraftCommand.ExecuteAsync(null);

        Assert.Equal(uid, deleted?.SourceMessageId);
        var saved = Assert.Single(await MailAsync(user, "Drafts"));
        Assert.Equal("second", saved.TextBody.TrimEnd());
    }

    [Fact]
    public async Task A_template_fitting_the_draft_replaces_the_selection()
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
        // A plain-text draft takes plain-text templates only; ComposeWindow replaces the selection with one.
        var template = Assert.Single(compose.InsertableTemplates);
        var edit = ComposeDraftTransforms.ReplaceRange(compose.Body, 7, 7, template.Body);

        Assert.Equal(new TextEditResult("Hello, Thank you", 16, 0), edit);
    }

    [Fact]
    public async Task Recipients_of_a_send_are_suggested_afterwards()
    {
        var to = server.CreateUser();
        var history = new AddressHistory(_dir.File("history.json"));
        var compose = Compose(Account(server.CreateUser()), new MailDraft { Subject = "hi" }, history: history);

        compose.To.Add($"Ann Lee <{to}>");
        await compose.SendCommand.ExecuteAsync(null);

        var suggestion = Assert.Single(await history.SuggestAsync("lee", 8));
        Assert.Equal((to, "Ann Lee", 1), (suggestion.Address, suggestion.DisplayName, suggestion.UsageCount));
    }

    [Fact]
    public async Task A_send_the_SMTP_server_refuses_keeps_the_content_and_reports_the_error()
    {
        var to = server.CreateUser();
        var compose = Compose(Account(server.CreateUser(), "wrong"), new MailDraft());
        bool sent = false;
        compose.Sent += (_, _) => sent = true;
        compose.To.Add(to);
        compose.Subject = "kept";
        compose.Body = "still here";

        await compose.SendCommand.ExecuteAsync(null);

        Assert.False(sent);
        Assert.Equal((to, "kept", "still here"), (compose.To.Single(), compose.Subject, compose.Body));
        Assert.Equal(compose.StatusText, Assert.Single(_dialogs.Errors));
        Assert.StartsWith(Strings.Compose_SendFailed.Split('{')[0], compose.StatusText);
        Assert.True(compose.SendCommand.CanExecute(null));
        Assert.Empty(await MailAsync(to, "INBOX"));
    }

    /// <summary>The message boxes the window would show, recorded.</summary>
    private sealed class Dialogs : IUserDialogService
    {
        public List<string> Errors { get; } = [];
        public string? PickSaveFilePath(string suggestedFileName) => null;
        public void ShowWarning(string message) => Errors.Add(message);
        public void ShowError(string message) => Errors.Add(message);
        public AttachmentAction? PromptAttachmentAction(string fileName, string contentType, long size, IReadOnlyList<string> warnings) => null;
    }
}
