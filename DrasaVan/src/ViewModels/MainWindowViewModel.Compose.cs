/*
 * Handles the message-level actions of the main window: opening or saving one attachment, turning
 * a stored message into an editable draft, building reply, reply-all and forward drafts, and
 * searching the selected folder. Drafts are handed to RequestComposeWindow rather than opened
 * here. When a message's bodies or attachment bytes are not cached, the code fetches the full
 * message through the account's provider and writes the results back onto the cached MailMessage,
 * so later calls find them. Failures are reported through StatusText or an error dialog instead of
 * being thrown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Cysharp.Text;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Addressing;
using DrasaVan.Core.Composing;
using DrasaVan.Core.Models;

namespace DrasaVan.ViewModels;

public partial class MainWindowViewModel : ObservableObject, IDisposable
{
    /// <summary>
    /// Fetches the attachment at the given position, shows its name, type, size and warnings, then
    /// saves or opens it according to the user's choice. With no dialog service nothing happens,
    /// since every outcome here goes through it.
    /// </summary>
    private async Task HandleAttachmentAsync(int index)
    {
        if (_dialogs == null)
        {
            return;
        }
        try
        {
            // FetchAttachmentAsync returns null for a bad index, a missing account, an empty fetch
            // or a failed download, so each of those ends in the could-not-fetch error below.
            MailAttachment mailAttachment = await FetchAttachmentAsync(index);
            if (mailAttachment?.Content == null || mailAttachment.Content.Length == 0)
            {
                _dialogs.ShowError(DrasaVan.Localization.Strings.Attachment_CouldNotFetch);
            }
            else
            {
                IReadOnlyList<string> warnings = AttachmentWarnings(mailAttachment);
                // The type pattern skips the switch entirely when the prompt returns null.
                if (_dialogs.PromptAttachmentAction(mailAttachment.FileName, mailAttachment.ContentType, mailAttachment.Size, warnings) is DrasaVan.Views.AttachmentAction attachmentAction)
                {
                    switch (attachmentAction)
                    {
                        case DrasaVan.Views.AttachmentAction.Save:
                            SaveAttachment(mailAttachment);
                            break;
                        case DrasaVan.Views.AttachmentAction.Open:
                            OpenAttachment(mailAttachment);
                            break;
                        case DrasaVan.Views.AttachmentAction.Cancel:
                            break;
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Exceptions from saving or opening land here as well as those from fetching.
            _dialogs.ShowError(ZString.Format(DrasaVan.Localization.Strings.Attachment_Failed, ex.Message));
        }
    }

    /// <summary>
    /// Builds a MailDraft from the selected message and records its source account, folder and
    /// message id so the draft stays tied to the stored message.
    /// </summary>
    private async Task EditAsDraftAsync()
    {
        if (SelectedMessage != null && SelectedFolder != null)
        {
            MailMessage m = SelectedMessage.Message;
            AccountViewModel account = SelectedMessage.SourceAccount ?? SelectedFolder.Account;
            // A message with neither body counts as only partly cached; a full fetch then supplies
            // both bodies, recipients, reply-to, format and attachments, copied onto the cached
            // object.
            if (string.IsNullOrEmpty(m.TextBody) && string.IsNullOrEmpty(m.HtmlBody))
            {
                try
                {
                    MailMessage mailMessage = await account.UseProviderAsync((IMailProvider p) => p.GetMessageAsync(m.FolderId, m.Id, true));
                    if (mailMessage != null)
                    {
                        m.TextBody = mailMessage.TextBody;
                        m.HtmlBody = mailMessage.HtmlBody;
                        m.To = mailMessage.To;
                        m.Cc = mailMessage.Cc;
                        m.Bcc = mailMessage.Bcc;
                        m.ReplyTo = mailMessage.ReplyTo;
                        m.BodyFormat = mailMessage.BodyFormat;
                        m.Attachments = mailMessage.Attachments;
                    }
                }
                catch (Exception ex)
                {
                    // On a failed fetch no compose window opens and the error is left in the
                    // status bar.
                    StatusText = ZString.Format(DrasaVan.Localization.Strings.Main_Error_LoadDraft, ex.Message);
                    return;
                }
            }
            // Recipient, reference and attachment lists are copied with ToList, so changing the
            // draft's lists does not change the cached message's lists.
            MailDraft draft = new MailDraft
            {
                Subject = m.Subject,
                To = m.To.ToList(),
                Cc = m.Cc.ToList(),
                Bcc = m.Bcc.ToList(),
                ReplyTo = m.ReplyTo.ToDraftReplyTo(),
                BodyFormat = m.BodyFormat,
                TextBody = m.GetPlainTextBody(),
                HtmlBody = (m.HtmlBody ?? StringDecoder.Decode(new byte[0], new byte[32]
                {
                    193, 203, 180, 116, 85, 206, 84, 108, 189, 215,
                    132, 147, 122, 44, 164, 17, 57, 131, 86, 163,
                    178, 39, 68, 225, 188, 190, 192, 82, 154, 58,
                    252, 160
                })),
                InReplyToMessageId = m.InReplyTo,
                References = m.References.ToList(),
                Attachments = m.Attachments.ToList(),
                SourceAccountId = account.Account.Id,
                SourceFolderId = m.FolderId,
                SourceMessageId = m.Id
            };
            RequestComposeWindow(draft);
        }
    }

    /// <summary>The templates a new message can start from (InitializeTemplates fills them).</summary>
    public IReadOnlyList<MailTemplate> Templates => _templateItems;

    /// <summary>
    /// ComposeNew starts from a completely empty draft.
    /// </summary>
    [RelayCommand]
    private void ComposeNew() => RequestComposeWindow(new MailDraft());

    [RelayCommand]
    private void ComposeFromTemplate(MailTemplate template) => RequestComposeWindow(ComposeDraftTransforms.CreateDraftFromTemplate(template));

    /// <summary>
    /// Reply, reply all and forward share CanDeleteMessage as their enable check, so they are
    /// available exactly when delete is.
    /// </summary>
    [RelayCommand(CanExecute = nameof(CanDeleteMessage))]
    private Task Reply() => ReplyAsync(false);

    [RelayCommand(CanExecute = nameof(CanDeleteMessage))]
    private Task ReplyAll() => ReplyAsync(true);

    /// <summary>Answers the selected message; reply all leaves the user's own addresses out.</summary>
    private async Task ReplyAsync(bool all)
    {
        // The selected message is opened before its fields are read for the quote and addresses.
        await OpenMessageAsync(SelectedMessage);
        MailMessage m = SelectedMessage!.Message;
        // For reply all, the addresses of every non-aggregate account are passed to the resolver;
        // a plain reply gets an empty Cc.
        var (to, cc) = all
            ? MailAddressResolver.GetReplyAllTargets(m, Accounts.Where(a => !a.IsAggregate).Select(a => a.Account.EmailAddress).ToList())
            : (MailAddressResolver.GetReplyTargets(m), []);
        // Both threading values are derived from the original message and become the draft's
        // InReplyToMessageId and References.
        var (inReplyTo, references) = MailReplyComposeService.ComposeReplyThreading(m);
        RequestComposeWindow(new MailDraft
        {
            Subject = MailReplyComposeService.EnsureSubjectPrefix(m.Subject),
            To = to.ToList(),
            Cc = cc.ToList(),
            TextBody = MailReplyComposeService.ComposeReplyQuote(m),
            InReplyToMessageId = inReplyTo,
            References = references
        });
    }

    /// <summary>Forwards the selected message with its attachments, downloaded first when only their headers are cached.</summary>
    [RelayCommand(CanExecute = nameof(CanDeleteMessage))]
    private async Task Forward()
    {
        await OpenMessageAsync(SelectedMessage);
        MailMessage m = SelectedMessage!.Message;
        // A null result (no account, empty or failed download) means no forward draft opens; a
        // message without attachments yields an empty array and is still forwarded.
        if (await EnsureAttachmentsLoadedAsync() is { } attachments)
        {
            RequestComposeWindow(new MailDraft
            {
                Subject = MailReplyComposeService.EnsureForwardSubjectPrefix(m.Subject),
                TextBody = MailReplyComposeService.ComposeForwardQuote(m),
                Attachments = attachments.ToList()
            });
        }
    }

    /// <summary>Opens a draft for editing; sending or saving it replaces the draft, so only drafts are offered.</summary>
    [RelayCommand(CanExecute = nameof(CanEditDraft))]
    private Task EditDraft() => EditAsDraftAsync();

    /// <summary>
    /// Editing as a draft needs both the delete condition and a selected folder whose kind is
    /// Drafts.
    /// </summary>
    private bool CanEditDraft() => CanDeleteMessage() && SelectedFolder?.Kind == MailFolderKind.Drafts;

    /// <summary>
    /// Returns the selected message's attachments with their bytes, downloading the full message
    /// once when any attachment lacks content. Gives null when nothing is selected, no account is
    /// found, or the fetch returns nothing or fails, and an empty array when the message has no
    /// attachments.
    /// </summary>
    private async Task<IReadOnlyList<MailAttachment>> EnsureAttachmentsLoadedAsync()
    {
        MessageViewModel vm = SelectedMessage;
        if (vm == null)
        {
            return null;
        }
        IReadOnlyList<MailAttachment> attachments = vm.Message.Attachments;
        if (attachments != null && attachments.Count != 0)
        {
            // The cached list is returned only when every attachment has bytes; a single empty one
            // triggers a refetch of all.
            if (attachments.All((MailAttachment attachment) => attachment.Content != null && attachment.Content.Length != 0))
            {
                return attachments;
            }
            AccountViewModel account = vm.SourceAccount ?? SelectedFolder?.Account;
            if (account == null)
            {
                return null;
            }
            try
            {
                StatusText = ZString.Format(DrasaVan.Localization.Strings.Main_Status_DownloadingAttachments, attachments.Count);
                MailMessage mailMessage = await account.UseProviderAsync((IMailProvider p) => p.GetMessageAsync(vm.Message.FolderId, vm.Message.Id, true));
                if (mailMessage == null)
                {
                    return null;
                }
                // Replacing the cached list lets the next call find the bytes and skip the
                // download.
                vm.Message.Attachments = mailMessage.Attachments;
                StatusText = ZString.Format(DrasaVan.Localization.Strings.Main_Status_AttachmentsReady, mailMessage.Attachments.Count);
                return mailMessage.Attachments;
            }
            catch (Exception ex)
            {
                StatusText = ZString.Format(DrasaVan.Localization.Strings.Main_Error_Attachments, ex.Message);
                return null;
            }
        }
        return System.Array.Empty<MailAttachment>();
    }

    /// <summary>
    /// Returns one attachment with its bytes, fetching the full message only when that attachment
    /// is empty. Any index outside 0 to Count minus 1 gives null without a fetch; for example,
    /// index 2 on a two-item list returns null.
    /// </summary>
    private async Task<MailAttachment?> FetchAttachmentAsync(int index)
    {
        MessageViewModel vm = SelectedMessage;
        if (vm == null)
        {
            return null;
        }
        IReadOnlyList<MailAttachment> attachments = vm.Message.Attachments;
        if (attachments == null || index < 0 || index >= attachments.Count)
        {
            return null;
        }
        MailAttachment attachment = attachments[index];
        if (attachment.Content != null && attachment.Content.Length != 0)
        {
            return attachment;
        }
        AccountViewModel account = vm.SourceAccount ?? SelectedFolder?.Account;
        if (account == null)
        {
            return null;
        }
        try
        {
            StatusText = ZString.Format(DrasaVan.Localization.Strings.Main_Status_DownloadingAttachment, attachment.FileName);
            MailMessage mailMessage = await account.UseProviderAsync((IMailProvider p) => p.GetMessageAsync(vm.Message.FolderId, vm.Message.Id, true));
            if (mailMessage == null)
            {
                return null;
            }
            vm.Message.Attachments = mailMessage.Attachments;
            // The refetched list is checked again because it can be shorter than the cached list
            // the index was validated against.
            if (index >= mailMessage.Attachments.Count)
            {
                return null;
            }
            MailAttachment refreshed = mailMessage.Attachments[index];
            StatusText = ZString.Format(DrasaVan.Localization.Strings.Main_Status_AttachmentReady, refreshed.FileName);
            return refreshed;
        }
        catch (Exception ex)
        {
            StatusText = ZString.Format(DrasaVan.Localization.Strings.Main_Error_Attachments, ex.Message);
            return null;
        }
    }

    /// <summary>
    /// Searches the selected folder for the trimmed query and replaces the message list with the
    /// hits.
    /// </summary>
    private async Task SearchAsync(string query)
    {
        string text = (query ?? StringDecoder.Decode(new byte[0], new byte[16]
        {
            92, 37, 131, 152, 118, 146, 198, 225, 61, 33,
            126, 186, 131, 250, 72, 21
        })).Trim();
        // An empty query ends search mode: if a search was active, the folder is reloaded with a
        // fresh sequence number from an atomic increment of _loadSeq.
        if (string.IsNullOrEmpty(text))
        {
            if (IsSearchActive)
            {
                IsSearchActive = false;
                await LoadFolderMessagesAsync(SelectedFolder, Interlocked.Increment(ref _loadSeq));
            }
            return;
        }
        // Queries shorter than three characters, such as "ab", only set a status message and leave
        // the list as it is.
        if (text.Length < 3)
        {
            StatusText = DrasaVan.Localization.Strings.Main_Status_SearchTooShort;
            return;
        }
        var folder = SelectedFolder;
        if (folder == null)
        {
            return;
        }
        // The live new-message subscription is disposed and cleared before the search starts.
        _newLiveSubscription?.Dispose();
        _newLiveSubscription = null;
        IsSearchActive = true;
        StatusText = ZString.Format(DrasaVan.Localization.Strings.Main_Status_Searching, text);
        try
        {
            List<(MailMessage message, AccountViewModel account)> list;
            if (folder is AggregateFolderViewModel aggregateFolderViewModel)
            {
                // For an aggregate folder each mergeable source is searched concurrently; hits are
                // merged, sorted newest first and cut to SearchResultLimit, so with a limit of 50
                // and two sources of 40 hits each, only the 50 newest of the 80 remain.
                IEnumerable<(MailMessage, AccountViewModel)>[] results = await Task.WhenAll(aggregateFolderViewModel.MergableFolders.Select(source => SearchSourceAsync(source, text)));
                list = results.SelectMany(r => r).OrderByDescending(r => r.Item1.Date).Take(SearchResultLimit).ToList();
            }
            else
            {
                // A single folder is searched in the local cache with the limit passed in; hits
                // are paired with the folder's account and sorted newest first.
                IReadOnlyList<MailMessage> messages = await _cache.SearchMessagesAsync(folder.Account.Account.Id, folder.Folder.Id, text, SearchResultLimit);
                list = messages.Select(message => (message, folder.Account)).OrderByDescending(r => r.Item1.Date).ToList();
            }
            // Selection is cleared before the list is emptied and refilled.
            SelectedMessage = null;
            Messages.Clear();
            foreach (var (message, account) in list)
            {
                Messages.Add(CreateMessageViewModel(message, account));
            }
            // Search results are not paged, so HasOlderMessages is turned off.
            HasOlderMessages = false;
            StatusText = ((list.Count > 0) ? ZString.Format(DrasaVan.Localization.Strings.Main_Status_SearchResults, list.Count, text) : ZString.Format(DrasaVan.Localization.Strings.Main_Status_SearchNoHits, text));
        }
        catch (Exception ex)
        {
            // A failed search leaves IsSearchActive set and reports the error in the status bar.
            StatusText = ZString.Format(DrasaVan.Localization.Strings.Main_Error_Search, ex.Message);
        }
    }
}
