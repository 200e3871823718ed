/*
 * Holds the state of one compose window and turns it into a MailDraft that the selected account's
 * provider sends or saves. Recipients stay as chip strings until BuildDraft parses and
 * de-duplicates them into addresses. From rules in the settings link a recipient address or domain
 * to a sending account: adding a To, Cc or Bcc recipient can suggest switching the sender, and a
 * successful send can record the account used. After a send or save succeeds, the draft this
 * window was opened from is deleted once on its owning account, and the main window hears of it
 * through OriginalDraftDeleted.
 */
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.IO;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Cysharp.Text;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Addressing;
using DrasaVan.Core.Composing;
using DrasaVan.Core.Models;
using DrasaVan.Localization;
using DrasaVan.Services;
using ObservableCollections;

namespace DrasaVan.ViewModels;

/// <summary>
/// One message being written: the sending account, To/Cc/Bcc/Reply-To as address chips, subject,
/// body and attachments; Send and Save draft go through the sending account's provider. A draft
/// opened for editing (<see cref="MailDraft.SourceMessageId"/>) is deleted once it is sent or saved
/// again, and <see cref="OriginalDraftDeleted"/> tells the main window.
/// </summary>
public sealed partial class ComposeViewModel : ObservableObject
{
    private readonly ObservableList<AccountViewModel> _allAccounts;
    private readonly MailDraft _draft;
    private readonly ITemplateStore? _templates;
    private readonly IUserDialogService _dialogs;
    private readonly IAppSettingsStore? _settings;

    public ComposeViewModel(ObservableList<AccountViewModel> accounts, AccountViewModel account, MailDraft draft,
        ITemplateStore? templates, IUserDialogService dialogs, IAddressHistory? addressHistory, IAppSettingsStore? settings)
    {
        _allAccounts = accounts;
        _draft = draft;
        _templates = templates;
        _dialogs = dialogs;
        _settings = settings;
        AddressHistory = addressHistory;
        // The aggregate entry has no provider of its own, so it is never offered as a sender.
        Accounts = accounts.Where(a => !a.IsAggregate).ToList();
        _selectedAccount = account;
        _subject = draft.Subject ?? string.Empty;
        _body = draft.TextBody ?? string.Empty;
        To = Chips(draft.To);
        Cc = Chips(draft.Cc);
        Bcc = Chips(draft.Bcc);
        ReplyTo = Chips(draft.ReplyTo);
        Attachments = new ObservableCollection<MailAttachment>(draft.Attachments ?? []);
        // The handlers are attached after the chips are filled, so the draft's own recipients
        // never trigger a From-rule suggestion; Reply-To changes never do.
        To.CollectionChanged += OnRecipientsAdded;
        Cc.CollectionChanged += OnRecipientsAdded;
        Bcc.CollectionChanged += OnRecipientsAdded;
    }

    /// <summary>Raised after the message went out; the window closes on it.</summary>
    public event EventHandler? Sent;

    /// <summary>Raised with the draft whose source message (the edited draft) was deleted.</summary>
    public event EventHandler<MailDraft>? OriginalDraftDeleted;

    /// <summary>The accounts a message can be sent from.</summary>
    public IReadOnlyList<AccountViewModel> Accounts { get; }

    public IAddressHistory? AddressHistory { get; }

    public ObservableCollection<string> To { get; }
    public ObservableCollection<string> Cc { get; }
    public ObservableCollection<string> Bcc { get; }
    public ObservableCollection<string> ReplyTo { get; }
    public ObservableCollection<MailAttachment> Attachments { get; }
    public ObservableCollection<MailTemplate> InsertableTemplates { get; } = [];

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(SendCommand), nameof(SaveDraftCommand))]
    private AccountViewModel? _selectedAccount;

    [ObservableProperty] private string _subject;
    [ObservableProperty] private string _body;
    [ObservableProperty] private string _statusText = string.Empty;

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(SendCommand), nameof(SaveDraftCommand))]
    private bool _isBusy;

    /// <summary>The templates that fit this body's format (plain-text ones always do).</summary>
    public async Task LoadInsertableTemplatesAsync()
    {
        // Cleared first, so a failing store leaves only the templates added before the failure.
        InsertableTemplates.Clear();
        if (_templates is null) return;
        try
        {
            foreach (var template in ComposeDraftTransforms.GetCompatibleTemplates(await _templates.GetAllAsync(), _draft.BodyFormat))
            {
                InsertableTemplates.Add(template);
            }
        }
        catch (Exception ex)
        {
            StatusText = ZString.Format(Strings.Templates_LoadFailed, ex.Message);
        }
    }

    /// <summary>Reads the files into attachments; a file that cannot be read is reported and skipped.</summary>
    public void AddAttachmentFiles(IEnumerable<string> paths)
    {
        foreach (var path in paths)
        {
            try
            {
                // The whole file is read into memory and typed as generic binary content; errors
                // other than I/O and access errors are not caught here.
                var content = File.ReadAllBytes(path);
                Attachments.Add(new MailAttachment
                {
                    FileName = Path.GetFileName(path),
                    ContentType = "application/octet-stream",
                    Size = content.LongLength,
                    Content = content,
                });
            }
            catch (Exception ex) when (ex is IOException or UnauthorizedAccessException)
            {
                _dialogs.ShowWarning(ex.Message);
            }
        }
    }

    [RelayCommand]
    private void AddAttachment() => AddAttachmentFiles(PickFiles());

    [RelayCommand]
    private void RemoveAttachment(MailAttachment? attachment)
    {
        if (attachment is not null) Attachments.Remove(attachment);
    }

    private bool CanSend() => SelectedAccount is not null && !IsBusy;

    [RelayCommand(CanExecute = nameof(CanSend))]
    private async Task SendAsync()
    {
        if (SelectedAccount is not { } account)
        {
            _dialogs.ShowWarning(Strings.Compose_NoFromAccount);
            return;
        }
        // The draft is built before the busy flag is set; IsBusy disables both Send and Save draft
        // until the finally block clears it.
        var draft = BuildDraft();
        IsBusy = true;
        StatusText = Strings.Compose_Sending;
        try
        {
            // Runs under the account's provider gate and throws before sending if the licence or
            // trial has lapsed.
            var result = await account.UseProviderAsync(p => p.SendAsync(draft));
            // A send whose copy to Sent failed still counts as sent; only the status text differs.
            StatusText = result.SentCopySaved
                ? Strings.Compose_Sent
                : ZString.Format(Strings.Compose_SentWithoutCopy, result.SentCopyError);
            if (AddressHistory is not null)
            {
                await AddressHistory.RecordAsync(draft.To.Concat(draft.Cc).Concat(draft.Bcc));
            }
            // Only after a successful send is the edited draft deleted.
            await DeleteOriginalDraftAsync();
        }
        catch (Exception ex)
        {
            StatusText = ZString.Format(Strings.Compose_SendFailed, ex.Message);
            _dialogs.ShowError(StatusText);
            // A failure returns here, so no From rule is learned and Sent is not raised; the
            // finally block still clears IsBusy.
            return;
        }
        finally
        {
            IsBusy = false;
        }
        // Runs after IsBusy is cleared, and any confirmation it shows comes before Sent tells the
        // window to close.
        LearnFromRule(account, draft);
        Sent?.Invoke(this, EventArgs.Empty);
    }

    /// <summary>An added recipient that a From rule gives to another account offers that account as the sender.</summary>
    private void OnRecipientsAdded(object? sender, NotifyCollectionChangedEventArgs e)
    {
        // NewItems is null for removals and resets, so those suggest nothing; only the first
        // matching rule that names an account other than the selected one is considered.
        var rule = RulesFor(Addresses(e.NewItems?.Cast<string>() ?? [])).FirstOrDefault(r => r.AccountId != SelectedAccount?.Account.Id);
        // The suggested account must be one of the sendable accounts, and the user must confirm
        // before the sender changes.
        if (Accounts.FirstOrDefault(a => a.Account.Id == rule?.AccountId) is { } account
            && _dialogs.Confirm(new ConfirmViewModel(Strings.Compose_FromRule_SuggestTitle,
                ZString.Format(Strings.Compose_FromRule_SuggestBody, account.Account.EmailAddress), false)))
        {
            SelectedAccount = account;
        }
    }

    /// <summary>After a send from an account that no From rule gives for these recipients, offers to remember it.</summary>
    private void LearnFromRule(AccountViewModel account, MailDraft draft)
    {
        var recipients = draft.To.Concat(draft.Cc).Concat(draft.Bcc).ToList();
        var rules = RulesFor(recipients);
        var id = account.Account.Id;
        // Nothing is learned without settings, when a matching rule already names this account, or
        // when the user declines.
        if (_settings is null || rules.Any(r => r.AccountId == id)
            || !_dialogs.Confirm(new ConfirmViewModel(Strings.Compose_FromRule_LearnTitle,
                rules.Count == 0 ? Strings.Compose_FromRule_LearnNewBody : Strings.Compose_FromRule_LearnUpdateBody, false)))
        {
            return;
        }
        _settings.Update(s =>
        {
            s.FromRules.RemoveAll(rules.Contains);
            s.FromRules.AddRange(rules.Count == 0
                ? recipients.Select(a => new FromRule(FromRuleKeyKind.Address, a.Address, id))
                : rules.Select(r => r with { AccountId = id }));
        });
    }

    /// <summary>The rules matching a recipient: its whole address, or the part after @, ignoring case.</summary>
    private List<FromRule> RulesFor(IEnumerable<MailAddress> recipients) =>
        _settings?.Load().FromRules.Where(r => recipients.Any(a => string.Equals(r.Key,
            r.KeyKind == FromRuleKeyKind.Domain ? a.Address.Split('@')[^1] : a.Address, StringComparison.OrdinalIgnoreCase))).ToList() ?? [];

    [RelayCommand(CanExecute = nameof(CanSend))]
    private async Task SaveDraftAsync()
    {
        // Unlike Send, a missing account returns without a warning.
        if (SelectedAccount is not { } account) return;
        var draft = BuildDraft();
        IsBusy = true;
        StatusText = Strings.Compose_SavingDraft;
        try
        {
            // Goes through the same provider gate and licence check as sending.
            await account.UseProviderAsync(p => p.SaveDraftAsync(draft));
            // The saved copy replaces the draft this window was opened on.
            await DeleteOriginalDraftAsync();
            StatusText = string.Empty;
        }
        catch (Exception ex)
        {
            // Save failures show only in the status line, reusing the send-failed text; no dialog
            // opens.
            StatusText = ZString.Format(Strings.Compose_SendFailed, ex.Message);
        }
        finally
        {
            IsBusy = false;
        }
    }

    /// <summary>The message as the provider takes it, keeping the source draft's threading headers.</summary>
    public MailDraft BuildDraft() => new()
    {
        Subject = Subject,
        To = Addresses(To),
        Cc = Addresses(Cc),
        Bcc = Addresses(Bcc),
        ReplyTo = Addresses(ReplyTo),
        TextBody = Body,
        HtmlBody = string.Empty,
        BodyFormat = _draft.BodyFormat,
        Attachments = Attachments.ToList(),
        InReplyToMessageId = _draft.InReplyToMessageId,
        References = _draft.References,
    };

    private async Task DeleteOriginalDraftAsync()
    {
        // Both source ids are needed; a new message, or a draft already deleted by an earlier send
        // or save, returns here.
        if (_draft.SourceMessageId is not { } messageId || _draft.SourceFolderId is not { } folderId) return;
        // The draft is deleted on the account it came from, falling back to the selected account
        // when that account is not found.
        var owner = _allAccounts.FirstOrDefault(a => !a.IsAggregate && a.Account.Id == _draft.SourceAccountId) ?? SelectedAccount;
        if (owner is null) return;
        await owner.UseProviderAsync(p => p.DeleteMessageAsync(folderId, messageId));
        var deleted = new MailDraft { SourceAccountId = _draft.SourceAccountId, SourceFolderId = folderId, SourceMessageId = messageId };
        // Deleted once only: a later save must not delete again.
        _draft.SourceMessageId = null;
        // The event carries a fresh draft holding only the source account, folder and message id,
        // since SourceMessageId on the kept draft was just cleared.
        OriginalDraftDeleted?.Invoke(this, deleted);
    }

    /// <summary>
    /// Blank addresses are dropped, and each remaining address becomes its display string.
    /// </summary>
    private static ObservableCollection<string> Chips(IEnumerable<MailAddress>? addresses) =>
        new((addresses ?? []).Where(a => !string.IsNullOrWhiteSpace(a.Address)).Select(a => a.ToString()));

    /// <summary>
    /// One chip may yield several addresses; duplicates by address, ignoring case, keep their first
    /// occurrence across all chips of the field.
    /// </summary>
    private static List<MailAddress> Addresses(IEnumerable<string> chips) =>
        chips.SelectMany(RecipientNormalizer.NormalizeRecipients).DistinctBy(a => a.Address, StringComparer.OrdinalIgnoreCase).ToList();

    /// <summary>The system's file picker (a WPF dialog, so it is only reached from the window).</summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private static IEnumerable<string> PickFiles()
    {
        var dialog = new Microsoft.Win32.OpenFileDialog { Multiselect = true, Title = Strings.Compose_PickAttachment };
        // A cancelled dialog adds nothing.
        return dialog.ShowDialog() == true ? dialog.FileNames : [];
    }
}
