using System.IO;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Cysharp.Text;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;
using DrasaVan.Localization;

namespace DrasaVan.ViewModels;

/// <summary>
/// The members the built design takes from the other design (MainWindowViewModel.SingleAccountDesign.cs, out of the
/// build) and those its pieces call but none declares: the start, the folder load and sync, the
/// reading pane and the command states.
/// </summary>
public partial class MainWindowViewModel
{
    private static readonly TimeSpan SearchDebounceDelay = TimeSpan.FromMilliseconds(300);
    private static readonly TimeSpan LazyLoadCooldown = TimeSpan.FromMilliseconds(250);
    private const int HeaderBackfillLimit = 500;

    [ObservableProperty] private string _searchQuery = string.Empty;

    [ObservableProperty] private bool _isSearchActive;

    [ObservableProperty] private bool _unreadOnly;

    [ObservableProperty] private bool _isLoadingMore;

    /// <summary>Bumped by every folder load; a load whose number is no longer current stops.</summary>
    private int _loadSeq;

    private readonly Dictionary<(string AccountId, string FolderId), FolderViewModel> _folderIndex = new();

    private MessagePager? _pager;

    /// <summary>The "all accounts" entry and its two unified folders.</summary>
    private AllAccountsViewModel AllAccounts { get; set; } = null!;
    private AggregateFolderViewModel AggregateFolder { get; set; } = null!;
    private AggregateFolderViewModel MergedArchiveFolder { get; set; } = null!;

    /// <summary>The start's load of the accounts and their folders.</summary>
    internal Task AccountsLoaded { get; private set; } = Task.CompletedTask;

    private void InitializeAccounts()
    {
        AllAccounts = new AllAccountsViewModel(Strings.Main_AllAccounts);
        AggregateFolder = new AggregateFolderViewModel(AllAccounts,
            new MailFolder { Id = "*inbox", Name = Strings.Main_AllInboxes, FullPath = string.Empty, Kind = MailFolderKind.Inbox });
        MergedArchiveFolder = new AggregateFolderViewModel(AllAccounts,
            new MailFolder { Id = "*archive", Name = Strings.Main_AllArchives, FullPath = string.Empty, Kind = MailFolderKind.Archive });
        AllAccounts.Folders.Add(AggregateFolder);
        AllAccounts.Folders.Add(MergedArchiveFolder);
        AccountsLoaded = LoadAccountsAsync();
    }

    /// <summary>
    /// Loads the accounts, shows each one's folders from the cache at once and then from the server,
    /// and opens the first account.
    /// </summary>
    private async Task LoadAccountsAsync()
    {
        StatusText = Strings.Main_Status_LoadingAccounts;
        try
        {
            foreach (var account in await _accountStore.LoadAsync())
            {
                var vm = new AccountViewModel(account, _providerFactory.Create(account), _licenseGate);
                AllAccounts.Children.Add(vm);
            }
            if (AllAccounts.Children.Count > 1)
            {
                Accounts.Add(AllAccounts);
            }
            Accounts.AddRange(AllAccounts.Children);
            await RefreshAllFoldersAsync(fromCache: true);
            SelectedAccount ??= Accounts.FirstOrDefault();
            StatusText = Strings.Main_Status_AccountsLoaded;
            await RefreshAllFoldersAsync();
            if (SelectedFolder is null && SelectedAccount is { } selected)
            {
                await SelectAccountAsync(selected);
            }
        }
        catch (Exception ex)
        {
            StatusText = DescribeLoadError(ex, Strings.Main_Error_FolderRefresh);
        }
    }

    /// <summary>Loads the accounts again after they were edited; the old providers are closed.</summary>
    private async Task ReloadAccountsAsync()
    {
        SelectedMessage = null;
        SelectedFolder = null;
        SelectedAccount = null;
        Messages.Clear();
        var old = AllAccounts.Children.ToList();
        Accounts.Clear();
        AllAccounts.Children.Clear();
        _folderIndex.Clear();
        foreach (var account in old)
        {
            await account.DisposeAsync();
        }
        AccountsLoaded = LoadAccountsAsync();
        await AccountsLoaded;
    }

    /// <summary>Shows the account's folders again from the server.</summary>
    private void MergeAccountFolders(AccountViewModel account, Dictionary<string, IReadOnlyList<MailFolder>> perAccount)
    {
        // No or empty fresh data keeps the folders shown.
        if (!perAccount.TryGetValue(account.Account.Id, out var fresh) || fresh.Count == 0)
        {
            return;
        }
        // The list is changed in place, never cleared, so a bound list keeps its selected folder.
        var existing = account.Folders.ToDictionary(f => f.Folder.Id);
        foreach (var gone in existing.Values.Where(vm => !fresh.Any(f => f.Id == vm.Folder.Id)))
        {
            account.Folders.Remove(gone);
        }
        foreach (var folder in fresh)
        {
            // A folder already shown keeps its view model and its place; only its counts change.
            if (existing.TryGetValue(folder.Id, out var vm))
            {
                vm.Folder.UnreadCount = folder.UnreadCount;
                vm.Folder.TotalCount = folder.TotalCount;
            }
            else
            {
                vm = new FolderViewModel(account, folder);
                account.Folders.Add(vm);
            }
            _folderIndex[(account.Account.Id, vm.Folder.Id)] = vm;
        }
    }

    private Task SelectAccountAsync(AccountViewModel? account)
    {
        if (account is not null && (SelectedFolder is null || !ReferenceEquals(SelectedFolder.Account, account)))
        {
            SelectedFolder = account.Folders.FirstOrDefault(f => f.Kind == MailFolderKind.Inbox) ?? account.Folders.FirstOrDefault();
        }
        return Task.CompletedTask;
    }

    /// <summary>Lists the folder's cached messages newest first, up to the pager's limit.</summary>
    private async Task LoadFromCacheAsync(FolderViewModel? folder, int token)
    {
        if (folder is null)
        {
            Messages.Clear();
            return;
        }
        if (_pager is null || !ReferenceEquals(_pager.Folder, folder))
        {
            _pager = new MessagePager(folder);
        }
        StatusText = ZString.Format(Strings.Main_Status_LoadingFolder, folder.Name);
        var items = (await FetchMessagesAsync(folder, _pager.Limit)).ToList();
        var sources = SourcesOf(folder);
        var total = 0;
        foreach (var (account, source) in sources)
        {
            total += Math.Max(source.TotalCount, await _cache.CountAsync(account.Account.Id, source.Id));
        }
        if (token != _loadSeq)
        {
            return;
        }
        var shown = items.OrderByDescending(x => x.Message.Date).Take(_pager.Limit).ToList();
        // The selected message keeps its row while it is still listed, so it stays selected and
        // is not opened again; the rows around it are replaced, so a bound list never drops it.
        var selected = SelectedMessage;
        var rows = shown.Select(x => selected is not null && selected.SourceAccount == x.Account && selected.Message.FolderId == x.Message.FolderId && selected.Uid == x.Message.Id
            ? selected : CreateMessageViewModel(x.Message, x.Account)).ToList();
        var at = rows.IndexOf(selected!);
        var index = at < 0 ? -1 : Messages.IndexOf(selected!);
        if (index < 0)
        {
            SelectedMessage = null;
            Messages.Clear();
            Messages.AddRange(rows);
        }
        else
        {
            Messages.RemoveRange(index + 1, Messages.Count - index - 1);
            Messages.RemoveRange(0, index);
            Messages.InsertRange(0, rows.Take(at));
            Messages.AddRange(rows.Skip(at + 1));
        }
        HasOlderMessages = total > Messages.Count;
        IsReadOnlyCache = AccountViewModel.IsLapsed(_licenseGate);
        UpdateStatusText();
    }

    /// <summary>Syncs the folder (each source of a unified one) and lists it again when anything changed.</summary>
    private async Task SyncSelectedFolderAsync(FolderViewModel? folder, int token)
    {
        if (folder is null)
        {
            return;
        }
        try
        {
            var changed = false;
            foreach (var (account, source) in SourcesOf(folder))
            {
                var delta = await SyncFolderDeltaAsync(account, source.Id);
                changed |= delta.InvalidatePrevious || delta.NewCount > 0 || delta.NewlyReadUids.Count > 0;
            }
            if (token != _loadSeq || IsSearchActive)
            {
                return;
            }
            if (changed)
            {
                await LoadFromCacheAsync(folder, token);
            }
        }
        catch (Exception ex)
        {
            if (token == _loadSeq)
            {
                StatusText = DescribeLoadError(ex, Strings.Main_Error_FolderRefresh);
            }
        }
    }

    private static List<(AccountViewModel, MailFolder)> SourcesOf(FolderViewModel folder) =>
        folder is AggregateFolderViewModel aggregate
            ? aggregate.MergableFolders.ToList()
            : [(folder.Account, folder.Folder)];

    /// <summary>Fetches and caches the listed messages the cache does not hold yet.</summary>
    private async Task FetchPendingMessagesAsync(AccountViewModel account, string folderId, IReadOnlyList<string> uids, CancellationToken ct)
    {
        var accountId = account.Account.Id;
        var known = await _cache.GetKnownUidsAsync(accountId, folderId, uids, ct);
        var missing = uids.Where(uid => !known.Contains(uid)).ToList();
        for (var start = 0; start < missing.Count; start += 100)
        {
            var chunk = missing.Skip(start).Take(100).ToList();
            var received = await account.UseProviderAsync(p => p.GetMessagesByIdsAsync(folderId, chunk, ct), ct);
            await _cache.UpsertMessagesAsync(accountId, folderId, received, ct);
        }
    }

    /// <summary>
    /// Drops from the cache the messages of the scanned window (UIDs from the oldest listed one up)
    /// that the server no longer lists.
    /// </summary>
    private async Task SyncFolderUidsAsync(AccountViewModel account, string folderId, IReadOnlyList<string> serverUids, CancellationToken ct)
    {
        var accountId = account.Account.Id;
        var listed = new HashSet<string>(serverUids);
        var oldest = serverUids.Min(uid => uint.TryParse(uid, out var n) ? n : uint.MaxValue);
        foreach (var message in await _cache.GetMessagesAsync(accountId, folderId, 0, serverUids.Count, ct))
        {
            if (!listed.Contains(message.Id) && uint.TryParse(message.Id, out var uid) && uid >= oldest)
            {
                await _cache.DeleteMessageAsync(accountId, folderId, message.Id, ct);
            }
        }
    }

    /// <summary>Lists the open folder again (not while search results are shown).</summary>
    private async Task ReloadMessagesAsync()
    {
        if (SelectedFolder is { } folder && !IsSearchActive)
        {
            await LoadFolderMessagesAsync(folder, Interlocked.Increment(ref _loadSeq));
        }
    }

    private async Task ReloadPageAsync()
    {
        if (_pager is not null)
        {
            await LoadFromCacheAsync(_pager.Folder, _loadSeq);
        }
    }

    /// <summary>Shows a page more of older messages, fetching from the server what the cache lacks.</summary>
    [RelayCommand]
    private async Task LoadMore()
    {
        if (IsLoadingMore || SelectedFolder is not { } folder || IsSearchActive)
        {
            return;
        }
        IsLoadingMore = true;
        try
        {
            _pager ??= new MessagePager(folder);
            _pager.Limit += PageSize;
            foreach (var (account, source) in SourcesOf(folder))
            {
                await ScanFolderAsync(account, source.Id, _pager.Limit);
            }
            await LoadFromCacheAsync(folder, _loadSeq);
            StatusText = ZString.Format(Strings.Main_Status_LoadedMore, Messages.Count);
        }
        catch (Exception ex)
        {
            StatusText = DescribeLoadError(ex, Strings.Main_Error_FolderRefresh);
        }
        finally
        {
            IsLoadingMore = false;
        }
    }

    /// <summary>Fetches every account's unread inbox mail the cache lacks.</summary>
    private async Task AutoFetchAllUnreads()
    {
        foreach (var account in Accounts.Where(a => !a.IsAggregate).ToList())
        {
            if (account.Folders.FirstOrDefault(f => f.Kind == MailFolderKind.Inbox) is not { } inbox)
            {
                continue;
            }
            var unread = await account.UseProviderAsync(p => p.GetUnreadIdsAsync(inbox.Folder.Id, LiveListingLimit));
            await FetchPendingMessagesAsync(account, inbox.Folder.Id, unread, CancellationToken.None);
        }
    }

    /// <summary>Syncs every folder of the account.</summary>
    private async Task LoadMailsAsync(AccountViewModel account, CancellationToken ct)
    {
        foreach (var folder in account.Folders.ToList())
        {
            ct.ThrowIfCancellationRequested();
            await SyncFolderDeltaAsync(account, folder.Folder.Id);
        }
    }

    private async Task OpenMessageAsync(MessageViewModel? message)
    {
        if (message?.SourceAccount is not { } account)
        {
            return;
        }
        var m = message.Message;
        try
        {
            if (string.IsNullOrEmpty(m.TextBody) && string.IsNullOrEmpty(m.HtmlBody))
            {
                var cached = await _cache.GetBodyAsync(account.Account.Id, m.FolderId, m.Id);
                if (cached is not null && (cached.TextBody.Length > 0 || cached.HtmlBody.Length > 0))
                {
                    m.TextBody = cached.TextBody;
                    m.HtmlBody = cached.HtmlBody;
                }
                else if (await LoadFullMessageAsync(message) is { Msg: { } full })
                {
                    m.TextBody = full.TextBody;
                    m.HtmlBody = full.HtmlBody;
                    m.Attachments = full.Attachments;
                    await _cache.SetBodyAsync(account.Account.Id, m.FolderId, m.Id, full.TextBody, full.HtmlBody,
                        full.Attachments.Select(a => new CachedAttachmentMeta(a.FileName, a.ContentType, a.Size)).ToList());
                }
            }
            if (ReferenceEquals(SelectedMessage, message))
            {
                UpdateReadingPane();
            }
            if (!message.IsRead)
            {
                await MarkAsReadAsync(message, true);
            }
        }
        catch (Exception ex)
        {
            StatusText = DescribeLoadError(ex, Strings.Main_Error_FolderRefresh);
        }
    }

    private void UpdateReadingPane()
    {
        Preview.Message = null;
        Preview.Message = SelectedMessage?.Message;
    }

    private void UpdateCommandStates()
    {
        DeleteSelectedMessageCommand.NotifyCanExecuteChanged();
        MoveSelectedMessageToFolderCommand.NotifyCanExecuteChanged();
        MoveSelectedMessageToKindCommand.NotifyCanExecuteChanged();
        MarkSelectedReadCommand.NotifyCanExecuteChanged();
        ReplyCommand.NotifyCanExecuteChanged();
        ReplyAllCommand.NotifyCanExecuteChanged();
        ForwardCommand.NotifyCanExecuteChanged();
        EditDraftCommand.NotifyCanExecuteChanged();
    }

    private bool CanDeleteMessage() => SelectedMessage?.SourceAccount is { IsAggregate: false };

    /// <summary>Opens the message a notification points at.</summary>
    private async Task OpenFromNotificationAsync(string accountId, string folderId, string uid)
    {
        var account = Accounts.FirstOrDefault(a => !a.IsAggregate && a.Account.Id == accountId);
        if (account?.Folders.FirstOrDefault(f => f.Folder.Id == folderId) is not { } folder)
        {
            return;
        }
        SelectedAccount = account;
        SelectedFolder = folder;
        await LoadFolderMessagesAsync(folder, Interlocked.Increment(ref _loadSeq));
        SelectedMessage = Messages.FirstOrDefault(m => m.Uid == uid);
    }

    private Task<IEnumerable<(MailMessage, AccountViewModel)>> SearchSourceAsync((AccountViewModel, MailFolder) source, string text) =>
        _cache.SearchMessagesAsync(source.Item1.Account.Id, source.Item2.Id, text, SearchResultLimit)
            .ContinueWith(t => t.Result.Select(m => (m, source.Item1)), TaskContinuationOptions.ExecuteSynchronously);

    [RelayCommand(CanExecute = nameof(CanImportHistory), IncludeCancelCommand = true)]
    private Task ImportHistory(CancellationToken cancellationToken) => ImportGmailHistoryAsync(cancellationToken);

    private bool CanImportHistory() => !IsImportingHistory;

    /// <summary>Opens or saves the selected message's index-th attachment, as the user chooses.</summary>
    [RelayCommand]
    private Task DownloadAttachment(int index) => HandleAttachmentAsync(index);

    /// <summary>Looks for messages of the open folder that the cache missed.</summary>
    [RelayCommand]
    private Task ResyncFolder() => ResyncMissedMessagesAsync();

    /// <summary>Fills in missing headers and recovers the messages the cache missed, for every account.</summary>
    [RelayCommand]
    private async Task RecoverMissingMessages()
    {
        var accounts = Accounts.Where(a => !a.IsAggregate).ToList();
        await BackfillMissingHeadersAsync(accounts);
        await RecoverMissingMessagesAsync(accounts);
    }

    [RelayCommand]
    private Task ExportAccountBackup(AccountViewModel account) => ExportAccountBackupAsync(Accounts.Where(a => !a.IsAggregate).ToList().IndexOf(account));

    [RelayCommand(CanExecute = nameof(CanMarkAsSpam))]
    private Task MarkAsSpam() => MoveSelectedMessageToKindAsync(MailFolderKind.Junk);

    private bool CanMarkAsSpam() => CanDeleteMessage() && SelectedFolder?.Kind != MailFolderKind.Junk;

    [RelayCommand(CanExecute = nameof(CanMarkAsNotSpam))]
    private Task MarkAsNotSpam() => MoveSelectedMessageToKindAsync(MailFolderKind.Inbox);

    private bool CanMarkAsNotSpam() => CanDeleteMessage() && SelectedFolder?.Kind == MailFolderKind.Junk;

    /// <summary>Marks the selected message read or unread (the menu passes "True" or "False").</summary>
    [RelayCommand(CanExecute = nameof(CanDeleteMessage))]
    private async Task MarkSelectedRead(string isRead)
    {
        if (SelectedMessage is { } message)
        {
            await MarkAsReadAsync(message, bool.Parse(isRead));
        }
    }

    /// <summary>Opens the account settings; the accounts are loaded again when they close.</summary>
    [RelayCommand]
    private async Task ShowAccounts()
    {
        if (_windows is null)
        {
            return;
        }
        _windows.ShowAccounts();
        await ReloadAccountsAsync();
    }

    /// <summary>A message left its folder on the server: the cache and the list drop it.</summary>
    private async Task ForgetMessageAsync(AccountViewModel account, string folderId, string uid)
    {
        await _cache.DeleteMessageAsync(account.Account.Id, folderId, uid);
        RemoveMessagesById(account.Account.Id, folderId, uid);
    }

    /// <summary>The compose window deleted the draft it was opened from.</summary>
    private void OnOriginalDraftDeleted(object? sender, MailDraft draft)
    {
        if (draft is { SourceAccountId: { } accountId, SourceFolderId: { } folderId, SourceMessageId: { } messageId })
        {
            _ = DeleteMessageAsync(accountId, folderId, messageId);
        }
    }

    private static string ResolveAttachmentDirectory(DrasaVan.License.ILicenseGate? licenseGate) => GetDefaultAttachmentDirectory();

    /// <summary>Writes the attachment to a temporary file and opens it with its program.</summary>
    private void OpenAttachment(MailAttachment attachment)
    {
        var directory = Path.Combine(Path.GetTempPath(), "DrasaVan");
        Directory.CreateDirectory(directory);
        var path = Path.Combine(directory, Path.GetFileName(attachment.FileName));
        File.WriteAllBytes(path, attachment.Content);
        _launcher?.Open(path);
    }

    /// <summary>Import order: inbox first, then sent and archive, the other folders, junk and trash last.</summary>
    private static int GetFolderImportOrder(MailFolder folder) => folder.Kind switch
    {
        MailFolderKind.Inbox => 0,
        MailFolderKind.Sent => 1,
        MailFolderKind.Archive => 2,
        MailFolderKind.Junk => 4,
        MailFolderKind.Trash => 5,
        _ => 3,
    };

    private async Task<(string, IReadOnlyList<MailFolder>)> LoadChildFoldersAsync(AccountViewModel child, bool fromCache)
    {
        var folders = await LoadFoldersAsync(child, fromCache);
        return (child.Account.Id, folders[child.Account.Id]);
    }

    /// <summary>Zips the program's data folder (cache and accounts) to a file the user picks.</summary>
    [RelayCommand]
    private void ExportZipBackup()
    {
        if (_dialogs?.PickSaveFilePath("DrasaVan.zip") is not { } path)
        {
            return;
        }
        File.Delete(path);
        // Each file is read with sharing that lets the cache and the log stay open for writing.
        using var zip = System.IO.Compression.ZipFile.Open(path, System.IO.Compression.ZipArchiveMode.Create);
        foreach (var file in Directory.EnumerateFiles(Services.Paths.Root, "*", SearchOption.AllDirectories))
        {
            using var source = new FileStream(file, FileMode.Open, FileAccess.Read, FileShare.ReadWrite | FileShare.Delete);
            using var entry = zip.CreateEntry(Path.GetRelativePath(Services.Paths.Root, file).Replace('\\', '/')).Open();
            source.CopyTo(entry);
        }
    }

    /// <summary>Writes the listed messages as Markdown files into a folder the user names.</summary>
    [RelayCommand]
    private async Task ExportMdDirectoryAsync()
    {
        if (_dialogs?.PickSaveFilePath(SelectedFolder?.Name ?? "DrasaVan") is not { } directory)
        {
            return;
        }
        Directory.CreateDirectory(directory);
        foreach (var vm in Messages.ToList())
        {
            var markdown = await ToMarkdownAsync(vm.SourceAccount?.Account.Id, vm.Message);
            await File.WriteAllTextAsync(Path.Combine(directory, MarkdownFileName(vm.Message)), markdown);
        }
    }

    /// <summary>Zips every cached message of the index-th account, one Markdown file per message.</summary>
    private async Task ExportAccountBackupAsync(int index)
    {
        var accounts = Accounts.Where(a => !a.IsAggregate).ToList();
        if (index < 0 || index >= accounts.Count || _dialogs?.PickSaveFilePath(accounts[index].DisplayName + ".zip") is not { } path)
        {
            return;
        }
        var accountId = accounts[index].Account.Id;
        await using var file = File.Create(path);
        using var zip = new System.IO.Compression.ZipArchive(file, System.IO.Compression.ZipArchiveMode.Create);
        foreach (var folder in await _cache.GetFoldersAsync(accountId))
        {
            var count = await _cache.CountAsync(accountId, folder.Id);
            foreach (var message in await _cache.GetMessagesAsync(accountId, folder.Id, 0, count))
            {
                var entry = zip.CreateEntry(folder.Name + "/" + MarkdownFileName(message));
                await using var writer = new StreamWriter(entry.Open());
                await writer.WriteAsync(await ToMarkdownAsync(accountId, message));
            }
        }
    }

    private static string MarkdownFileName(MailMessage message) =>
        ZString.Format("{0:yyyyMMdd-HHmmss}-{1}.md", message.Date, string.Concat(message.Id.Split(Path.GetInvalidFileNameChars())));

    private async Task<string> ToMarkdownAsync(string? accountId, MailMessage message)
    {
        var body = message.GetPlainTextBody();
        if (body.Length == 0 && accountId is not null && await _cache.GetBodyAsync(accountId, message.FolderId, message.Id) is { } cached)
        {
            body = new MailMessage { TextBody = cached.TextBody, HtmlBody = cached.HtmlBody }.GetPlainTextBody();
        }
        return ZString.Format("# {0}\n\nFrom: {1}\nDate: {2:u}\n\n{3}\n", message.Subject, message.From, message.Date, body);
    }

    /// <summary>How many of the open folder's newest messages the list shows.</summary>
    private sealed class MessagePager
    {
        public MessagePager(FolderViewModel folder) => Folder = folder;

        public FolderViewModel Folder { get; }

        public int Limit { get; set; } = PageSize;

        public void Reset() => Limit = PageSize;
    }
}
