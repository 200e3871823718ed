/*
 * Connects one mail account to the main window and exposes the window's relay commands. The
 * constructor checks each required service for null, reads the unread-only filter preference, and
 * subscribes to message list, folder list, draft and sync-cancellation events so that later
 * changes come back into this view model. Load connects with a timeout and only then installs the
 * sync-completed callback and starts auto sync. Most commands hand their work to the mail service,
 * folder sync coordinator, operation executor or compose window service, then clear the selection
 * and refresh the filtered list.
 */
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Microsoft.Extensions.Logging;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Composing;
using DrasaVan.Core.Models;
using DrasaVan.Core.Serialization;
using DrasaVan.Models;
using DrasaVan.Services;
using DrasaVan.Views;
using R3;

namespace DrasaVan.ViewModels;

public partial class MainWindowViewModel : ObservableObject, IDisposable
{
    private readonly MailService _mailService;
    private readonly MailCacheService _cache;
    private readonly FolderSyncCoordinator _folderSyncCoordinator;
    private readonly IMailProvider _provider;
    private readonly AccountProfile _account;

    private readonly SynchronizationContextMainThreadDispatcher _dispatcher;
    private readonly TrayService _trayService;
    private readonly ComposeWindowService _composeWindowService;
    private readonly AccountSessionService _accountSessionService;
    private readonly AccountSettingsService _accountSettingsService;
    private readonly IUrlPolicyService _urlPolicy;
    private readonly RecentAddressService _recentAddressService;
    private readonly IMailBodyBlockParser _bodyBlockParser;

    /// <summary>
    /// Mirrors the coordinator's current sync cancellation source as a bindable property; it is
    /// added to Disposables, so it is released when the view model is disposed.
    /// </summary>
    private readonly BindableReactiveProperty<CancellationTokenSource?> _syncCtsBinding;

    private readonly IMailHistoryService _historyService;
    private readonly IPreferenceService _preferenceService;
    private readonly IPostSendActionService _postSendActionService;
    private readonly MailSyncCoordinator _syncCoordinator;
    private readonly NewMailNotificationService _newMailNotificationService;
    private readonly MailSelectionManager _selectionManager;
    private readonly MailContentCache _contentCache;
    private readonly MailOperationExecutor _operationExecutor;
    private readonly MessageListViewModel _messageList;
    private readonly FolderListViewModel _folderList;
    private readonly MailFilterService _filterService;
    private readonly UserFilterRuleStore _userFilterRuleStore;
    private readonly MailTemplateService _templateService;
    private readonly ServiceHealthMonitor _serviceHealthMonitor;
    /// <summary>
    /// The only dependency that may be null besides the logger, so it is stored without the null
    /// check the other services get.
    /// </summary>
    private readonly MailArchiveService? _archiveService;
    /// <summary>
    /// Optional, which is why every log call in this class goes through the null-conditional
    /// operator.
    /// </summary>
    private readonly ILogger<MainWindowViewModel>? _logger;
    private readonly FilterSettings _filterSettings;

    public Action? RefreshMessageList { get; set; }

    private IDisposable? _httpServerSub;

    private static readonly TimeSpan RetryDelay = TimeSpan.FromSeconds(15);
    /// <summary>
    /// Upper bound Load waits for ConnectAsync before it reports a timeout and hands off to the
    /// retry loop.
    /// </summary>
    private static readonly TimeSpan ConnectionTimeout = TimeSpan.FromSeconds(15);

    [ObservableProperty]
    private bool _isLoadingMore;

    [ObservableProperty]
    private string _searchQuery = null!;

    [ObservableProperty]
    private bool _isSearchActive;

    [ObservableProperty]
    private bool _unreadOnly;

    /// <summary>
    /// Raising change notification for ImportHistoryCommand makes its CanExecute be re-evaluated
    /// each time an import starts or ends.
    /// </summary>
    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(ImportHistoryCommand))]
    private bool _isImportingHistory;

    private static readonly TimeSpan SearchDebounceDelay = TimeSpan.FromMilliseconds(300);
    private static readonly TimeSpan LazyLoadCooldown = TimeSpan.FromMilliseconds(250);
    private static readonly MailFolderKind[] ActionHintFolderKinds = [MailFolderKind.Inbox, MailFolderKind.Archive];

    public MainWindowViewModel(
        MailService mailService,
        MailCacheService cache,
        FolderSyncCoordinator folderSyncCoordinator,
        IMailProvider provider,
        AccountProfile account,
        SynchronizationContextMainThreadDispatcher dispatcher,
        TrayService trayService,
        ComposeWindowService composeWindowService,
        AccountSessionService accountSessionService,
        AccountSettingsService accountSettingsService,
        IUrlPolicyService urlPolicy,
        RecentAddressService recentAddressService,
        IMailBodyBlockParser bodyBlockParser,
        IMailHistoryService historyService,
        IPreferenceService preferenceService,
        IPostSendActionService postSendActionService,
        MailSyncCoordinator syncCoordinator,
        NewMailNotificationService newMailNotificationService,
        MailSelectionManager selectionManager,
        MailContentCache contentCache,
        MailOperationExecutor operationExecutor,
        MessageListViewModel messageList,
        FolderListViewModel folderList,
        MailFilterService filterService,
        UserFilterRuleStore userFilterRuleStore,
        MailTemplateService templateService,
        ServiceHealthMonitor serviceHealthMonitor,
        MailArchiveService? archiveService,
        ILogger<MainWindowViewModel>? logger = null)
    {
        // Each required service throws ArgumentNullException at construction, so the commands
        // below can use the fields without null checks.
        _mailService = mailService ?? throw new ArgumentNullException(nameof(mailService));
        _cache = cache ?? throw new ArgumentNullException(nameof(cache));
        _folderSyncCoordinator = folderSyncCoordinator ?? throw new ArgumentNullException(nameof(folderSyncCoordinator));
        _provider = provider ?? throw new ArgumentNullException(nameof(provider));
        _account = account ?? throw new ArgumentNullException(nameof(account));

        _dispatcher = dispatcher ?? throw new ArgumentNullException(nameof(dispatcher));
        _trayService = trayService ?? throw new ArgumentNullException(nameof(trayService));
        _composeWindowService = composeWindowService ?? throw new ArgumentNullException(nameof(composeWindowService));
        _accountSessionService = accountSessionService ?? throw new ArgumentNullException(nameof(accountSessionService));
        _accountSettingsService = accountSettingsService ?? throw new ArgumentNullException(nameof(accountSettingsService));
        _urlPolicy = urlPolicy ?? throw new ArgumentNullException(nameof(urlPolicy));
        _recentAddressService = recentAddressService ?? throw new ArgumentNullException(nameof(recentAddressService));
        _bodyBlockParser = bodyBlockParser ?? throw new ArgumentNullException(nameof(bodyBlockParser));

        _historyService = historyService ?? throw new ArgumentNullException(nameof(historyService));
        _preferenceService = preferenceService ?? throw new ArgumentNullException(nameof(preferenceService));
        _postSendActionService = postSendActionService ?? throw new ArgumentNullException(nameof(postSendActionService));
        _syncCoordinator = syncCoordinator ?? throw new ArgumentNullException(nameof(syncCoordinator));
        _newMailNotificationService = newMailNotificationService ?? throw new ArgumentNullException(nameof(newMailNotificationService));
        _selectionManager = selectionManager ?? throw new ArgumentNullException(nameof(selectionManager));
        _contentCache = contentCache ?? throw new ArgumentNullException(nameof(contentCache));
        _operationExecutor = operationExecutor ?? throw new ArgumentNullException(nameof(operationExecutor));
        _messageList = messageList ?? throw new ArgumentNullException(nameof(messageList));
        _folderList = folderList ?? throw new ArgumentNullException(nameof(folderList));
        _filterService = filterService ?? throw new ArgumentNullException(nameof(filterService));
        _userFilterRuleStore = userFilterRuleStore ?? throw new ArgumentNullException(nameof(userFilterRuleStore));
        _templateService = templateService ?? throw new ArgumentNullException(nameof(templateService));
        _serviceHealthMonitor = serviceHealthMonitor ?? throw new ArgumentNullException(nameof(serviceHealthMonitor));
        _archiveService = archiveService;
        _logger = logger;
        // ToggleUnreadOnly writes to this settings object and then calls Save on the preference
        // service to persist it.
        _filterSettings = _preferenceService.Current.Filter;

        // The backing field is declared with null!, so it is set to an empty string here to keep
        // the property non-null from the start.
        SearchQuery = string.Empty;
        UnreadOnly = _filterSettings.UnreadOnly;

        // BindableReactiveProperty for SyncCancellation (R3 built-in)
        _syncCtsBinding = folderSyncCoordinator.SyncCancellation
            .ToBindableReactiveProperty<CancellationTokenSource?>()
            .AddTo(Disposables);

        // Selection changes in the shared message list are routed to HandleSelectionChanged.
        messageList.SelectedConversationChanged += HandleSelectionChanged;

        folderList.FolderChanged += async (_, folder) =>
        {
            // A null folder is ignored; no connection attempt or load is made.
            if (folder is null) return;

            // Online, the folder is synced in the background without awaiting. Offline, only a
            // folder whose id is "drafts" (compared case-insensitively, so "Drafts" also matches)
            // is loaded locally; any other folder gets no load at all.
            var connected = await EnsureConnectedAsync();
            if (connected)
            {
                _ = SyncFolderInBackgroundAsync(folder.Id);
            }
            else if (string.Equals(folder.Id, "drafts", StringComparison.OrdinalIgnoreCase))
            {
                _ = LoadDraftsForFolderAsync(folder.Id);
            }
        };

        // Draft changed events
        _mailService.Drafts.DraftChanged.Subscribe(OnDraftChanged).AddTo(Disposables);
        // Both draft subscriptions are added to Disposables, so they end when the view model is
        // disposed.
        _mailService.Drafts.DraftsReloaded.Subscribe(OnDraftsReloaded).AddTo(Disposables);

        // Message list events (keep — ListControl writes back, messageList is shared)
        messageList.RequestLoadMore += (_, __) => LoadMoreCommand.Execute(null);
        messageList.PropertyChanged += OnMessageListPropertyChanged;

        UnreadOnly = _filterSettings.UnreadOnly;
        // Applies the current search and unread-only state once, so the list is filtered before
        // the first user action.
        RefreshFilteredMessages();

        _httpServerSub = NetworkMonitorService.Instance.OnStatusChanged.Subscribe(status =>
        {
        });
    }

    // ────────── Commands ──────────

    [RelayCommand]
    private async Task DownloadAttachment(int index)
    {
        await Task.CompletedTask;
    }

    [RelayCommand]
    private async Task DownloadAllAttachments()
    {
        await Task.CompletedTask;
    }

    [RelayCommand]
    private void AllowRemoteImages()
    {
        // Uses the sender of the latest message in the selected conversation; the argument is null
        // when nothing is selected.
        _urlPolicy.AllowRemoteImagesForSender(_messageList.SelectedConversation?.LatestMessage?.Sender.EmailAddress);
    }

    [RelayCommand]
    private void ShowPreferences()
    {
        // Plays the drop sound before the preferences window opens.
        SoundService.Play(SoundEvent.Drop);
        App.CurrentApp.OpenPreferencesWindow();
    }

    [RelayCommand]
    private void Exit()
    {
        // The tray is prepared before the application shuts down. Any exception from either call
        // is logged as a warning instead of being thrown out of the command.
        try
        {
            _trayService.PrepareForShutdown();
            App.CurrentApp.Shutdown();
        }
        catch (Exception ex)
        {
            _logger?.LogWarning(ex, "Failed to revert DPI awareness");
        }
    }

    [RelayCommand]
    private void ShowAbout()
    {
        var about = new AboutWindow();
        // The owner is set only when a main window exists, which ties the modal dialog to it.
        if (System.Windows.Application.Current.MainWindow is not null)
        {
            about.Owner = System.Windows.Application.Current.MainWindow;
        }
        about.ShowDialog();
    }

    [RelayCommand]
    private void ShowLicense()
    {
        var license = new LicenseWindow();
        if (System.Windows.Application.Current.MainWindow is not null)
        {
            license.Owner = System.Windows.Application.Current.MainWindow;
        }
        license.ShowDialog();
    }

    [RelayCommand]
    private async Task ShowAccountSettings()
    {
        await _accountSettingsService.ShowServerSettingsAsync(_account, _provider);
    }

    [RelayCommand]
    private void ShowThreadGraph()
    {
        var win = new ThreadGraphWindow(App.Logger);
        // The selected thread message takes precedence over the latest message of the selected
        // conversation; with neither, the graph window opens with no message set.
        var selected = _messageList.SelectedThreadMessage ?? _messageList.SelectedConversation?.LatestMessage;
        if (selected is not null)
        {
            win.SetMessage(selected);
        }
        win.ShowInTaskbar = true;
        win.Show();
    }

    [RelayCommand]
    private void ShowBallBoard()
    {
        // Only one board window is kept. Setting Topmost to true and then back to false brings the
        // existing window to the front without leaving it pinned above other windows.
        var existing = System.Windows.Application.Current.Windows.OfType<BallBoardWindow>().FirstOrDefault();
        if (existing is not null)
        {
            existing.Activate();
            existing.Topmost = true;
            existing.Topmost = false;
            return;
        }
        // The callback lets the board select a message in the shared message list.
        var win = new BallBoardWindow(_messageList, message =>
        {
            _messageList.SelectedMessage = message;
        });
        win.ShowInTaskbar = true;
        win.Show();
    }

    [RelayCommand]
    private async Task Load()
    {
        IM.SetStatus(MailInfos.IMap, "Initializing...");
        App.Logger.LogInformation("Load started for {Account}", _account.DisplayName);

        try
        {
            // The connect call races a 15-second delay. If the delay finishes first, the connect
            // task keeps running unobserved, and the retry loop is started without being awaited.
            var connectTask = _mailService.ConnectAsync(_account, _provider);
            var timeoutTask = Task.Delay(ConnectionTimeout);
            var completed = await Task.WhenAny(connectTask, timeoutTask);

            if (completed == timeoutTask)
            {
                App.Logger.LogWarning("Connection timeout for {Account}", _account.DisplayName);
                IM.SetStatus(MailInfos.IMap, "Connection timeout. Check network and retry.");
                _ = EnsureRetryLoopRunningAsync();
                return;
            }

            // Awaiting the finished task rethrows any connect failure, so it reaches the catch
            // block below.
            await connectTask;

            // The sync setup runs only when the service reports Connected after the connect call
            // returns; any other state ends the method without starting sync.
            if (_mailService.State == ConnectionState.Connected)
            {
                // The callback is assigned rather than added, so repeated loads leave exactly one
                // sync-completed handler.
                _folderSyncCoordinator.SyncCompleted = null;
                _folderSyncCoordinator.SyncCompleted = async result => await OnSyncCompleted(result);

                // The five-minute timer is created only once; later loads reuse it and just
                // restart auto sync.
                if (_folderSyncCoordinator.SyncTimer is null)
                {
                    _folderSyncCoordinator.InitializeSyncTimer(TimeSpan.FromMinutes(5));
                }
                _folderSyncCoordinator.StartAutoSync();

                App.Logger.LogInformation("Connection completed for {Account}", _account.DisplayName);
                // The account session is registered only after a successful connection.
                RegisterAccountSession();
            }
        }
        catch (Exception ex)
        {
            App.Logger.LogError(ex, "Error during mail connection");
            IM.SetStatus(MailInfos.IMap, $"Error: {ex.Message}");
        }
    }

    [RelayCommand]
    private void ClearSearch()
    {
        // Clearing the query alone does not refilter, so the list is refreshed explicitly.
        SearchQuery = string.Empty;
        RefreshFilteredMessages();
    }

    [RelayCommand]
    private void ToggleUnreadOnly()
    {
        // The new value is written to the settings and the property, saved, and applied to the
        // list before the filter service is updated.
        var newValue = !UnreadOnly;
        _filterSettings.UnreadOnly = newValue;
        UnreadOnly = newValue;
        _preferenceService.Save();
        RefreshFilteredMessages();

        // Turning the filter on saves an unread-only rule under the user rule name the first time
        // and applies the stored rule on later toggles. Turning it off restores whatever filter
        // was active before.
        var name = _filterService.GetUserRules().UnreadOnlyRuleName;
        if (newValue)
        {
            if (!_filterService.HasRule(name))
            {
                var crit = FilterCriteria.Create(unreadOnly: true);
                _filterService.SaveRule(name, crit);
            }
            else
            {
                _filterService.ApplyRule(name);
            }
        }
        else
        {
            _filterService.RestorePrevious();
        }
    }

    [RelayCommand]
    private async Task ExecuteSearch(string? query)
    {
        // An empty or whitespace query just refilters the current list. A real query is sent with
        // the current unread-only flag, and the selection is cleared before the FilterCriteria
        // overload runs the search.
        if (!string.IsNullOrWhiteSpace(query))
        {
            var request = new FilterCriteria
            {
                UnreadOnly = UnreadOnly,
                QueryType = SearchQuery,
                Query = query
            };
            SelectionClear();
            await ExecuteSearch(request);
        }
        else
        {
            RefreshFilteredMessages();
        }
    }

    /// <summary>
    /// CanExecute is tied to OnImportingHistory. IncludeCancelCommand generates a cancel command
    /// whose token is the cancellationToken parameter.
    /// </summary>
    [RelayCommand(CanExecute = nameof(OnImportingHistory), IncludeCancelCommand = true)]
    private async Task ImportHistory(CancellationToken cancellationToken)
    {
        // Only a Yes answer to the confirmation starts the import; any other result returns
        // without changing state.
        if (MessageBoxEx.RTLShow(FluentMessageWindow.IconType.Question, "Task confirmation!",
                @"Are you sure you want to sync all emails?
Depending on the number of emails, this may take some time.") != MessageBoxResult.Yes)
        {
            return;
        }

        // The flag is reset in finally, so cancellation or an exception still re-enables the
        // command.
        IsImportingHistory = true;
        try
        {
            await _messageList.ImportHistoryAsync(cancellationToken: cancellationToken);
        }
        finally
        {
            IsImportingHistory = false;
        }
    }

    [RelayCommand]
    private async Task ResyncFolder()
    {
        _messageList.ReloadCurrentFolder();
    }

    [RelayCommand]
    private async Task LoadMore()
    {
        // Guards against re-entry: a request made while a load is in progress is dropped.
        if (IsLoadingMore)
        {
            return;
        }

        IsLoadingMore = true;
        // The previous watchdog is disposed before a new one is created. The new one clears
        // IsLoadingMore after 10 seconds if the load has not finished, so a stuck load cannot
        // block later requests.
        LoadMoreTimeoutWatchdog?.Dispose();
        LoadMoreTimeoutWatchdog = Observable
            .Timer(TimeSpan.FromSeconds(10))
            .Take(1)
            .Subscribe(_ =>
            {
                if (IsLoadingMore)
                {
                    IsLoadingMore = false;
                }
            });
        try
        {
            // With no folder selected, the inbox is fetched and used instead.
            var folder = _messageList.SelectedFolder ?? await _mailService.GetInboxAsync();
            var shouldWrapSessionLoad = IsSearchActive
                || folder.Kind == MailFolderKind.Archive
                || HasAdvancedSessionFilters();

            if (shouldWrapSessionLoad)
            {
                await _messageList.LoadMoreAsync();
                return;
            }

            await _messageList.LoadMoreAsync();
        }
        catch (Exception ex)
        {
            // Errors are logged, not rethrown; the finally block still clears the flag and the
            // watchdog.
            _logger?.LogError(ex, "Error during LoadMore");
        }
        finally
        {
            IsLoadingMore = false;
            LoadMoreTimeoutWatchdog?.Dispose();
        }
    }

    [RelayCommand]
    private void Reply()
    {
        // Passes the selected message as-is, including null when nothing is selected.
        _folderSyncCoordinator.ExecuteReply(_messageList.SelectedMessage, _account, _provider);
    }

    [RelayCommand]
    private void ReplyAll()
    {
        _folderSyncCoordinator.ExecuteReplyAll(_messageList.SelectedMessage, _account, _provider);
    }

    [RelayCommand]
    private async Task Forward()
    {
        var folder = _messageList.SelectedFolder;
        // Forwarding needs a selected message and a selected folder that is not a draft folder;
        // otherwise the command does nothing.
        if (_messageList.SelectedMessage is not null)
        {
            if (folder is null || IsDraftFolder(folder))
            {
                return;
            }

            var target = _messageList.SelectedMessage;
            if (target is null)
            {
                return;
            }
            // The full message is fetched from the provider by folder id and message id. Its
            // subject gets the forward prefix and its content becomes the quoted body.
            var forwardMessage = await _provider.GetAsync(folder.Id, target.Id);
            _composeWindowService.Show(new ComposeMailViewModel
            {
                Account = _account,
                Provider = _provider,
                Subject = MailReplyComposeService.EnsureForwardSubjectPrefix(forwardMessage.Subject),
                Body = MailReplyComposeService.ComposeForwardQuote(forwardMessage),
            }, _account, _provider);
            return;
        }
    }

    /// <summary>
    /// Opens a new compose window.
    /// </summary>
    [RelayCommand]
    private void ComposeNew()
    {
        _folderSyncCoordinator.ComposeNew(_account, _provider);
    }

    /// <summary>
    /// Open a template in a new compose window.
    /// </summary>
    [RelayCommand]
    private void ComposeFromTemplate(MailTemplate? template)
    {
        // The template may be null; it is passed through unchanged.
        _folderSyncCoordinator.ComposeFromTemplate(template, _account, _provider);
    }

    /// <summary>
    /// Reloads startable templates from the template folder.
    /// </summary>
    [RelayCommand]
    private async Task RefreshStartableTemplates()
    {
        _logger?.LogInformation("Refresh startable templates: attempt start");
        try
        {
            // Connects and starts the template service first. A failure is only logged, and the
            // template list is still reloaded afterwards.
            await _mailService.ConnectAsync(_account, _provider);
            await _templateService.StartAsync(_account, _provider);
        }
        catch (Exception ex)
        {
            _logger?.LogWarning(ex, "Failed auto-start template service during refresh");
        }

        _logger?.LogInformation("Refresh startable templates: start completed, retrieving templates");
        // The property is replaced with the freshly retrieved list, and its count is logged.
        StartableTemplates = await GetStartableTemplatesAsync();
        _logger?.LogInformation("Refresh startable templates: completed with {Count} templates", StartableTemplates.Count);
    }

    [RelayCommand]
    private void OpenLogFolder()
    {
        var logDir = App.LogDirectoryPath;
        // Explorer is opened only when the log directory exists; otherwise nothing happens.
        if (Directory.Exists(logDir))
        {
            System.Diagnostics.Process.Start("explorer.exe", logDir);
        }
    }

    /// <summary>
    /// Opens the template manager dialog.
    /// </summary>
    [RelayCommand]
    private void ManageTemplates()
    {
        var window = new ManageTemplatesWindow();
        // LoadAsync is started without being awaited, because ShowDialog blocks until the dialog
        // closes. Loading continues while the dialog is open.
        _ = window.LoadAsync(_account, _provider);
        window.ShowDialog();
    }

    [RelayCommand]
    private async Task DeleteSelected()
    {
        // With no multi-selection, the single selected message (if any) is deleted without a
        // confirmation prompt, using the selected folder.
        var targets = GetSelectedMessages();
        if (targets.Count == 0)
        {
            if (_messageList.SelectedMessage is not null)
                await _mailService.DeleteAsync(_messageList.SelectedFolder!, _messageList.SelectedMessage);
            return;
        }

        // Multi-message deletes need confirmation, which is shown with the number of targets.
        if (!AskDeleteConfirm(targets.Count))
        {
            return;
        }

        var folder = _messageList.SelectedFolder;
        if (folder is null)
        {
            return;
        }

        // Deletes run one at a time on the thread pool, and each removal from the list is sent
        // back to the UI thread through the dispatcher. If one delete throws, the remaining
        // targets are skipped.
        await Task.Run(async () =>
        {
            foreach (var item in targets)
            {
                await _mailService.DeleteAsync(folder, item);
                await _dispatcher.InvokeAsync(() => _messageList.RemoveMessage(item));
            }
        });

        // Resets the main window's folder and message selection, then refreshes folders, the
        // detail pane and unread badges so none of them show deleted items.
        if (App.CurrentApp.MainWindow is MainWindow main)
        {
            main.FolderList.SelectedIndex = -1;
            main.FolderList.RefreshFolders();
            main.MessageList.SelectedIndex = -1;
            main.MessageList.SelectedIndices.Clear();
            main.MessageList.LastSelectedIndex = -1;
            main.UpdateMessageDetail();
            main.RefreshUnreadBadges();
        }

        SelectionClear();
        RefreshFilteredMessages();
    }

    [RelayCommand]
    private async Task MoveSelectedTo(FolderViewModel? destination)
    {
        // Does nothing without a destination, a selection or a source folder.
        if (destination is null)
        {
            return;
        }

        var sources = GetSelectedMessages();
        if (sources.Count == 0)
        {
            return;
        }

        var sourceFolder = _messageList.SelectedFolder;
        if (sourceFolder is null)
        {
            return;
        }

        await _mailService.MoveAsync(sourceFolder, destination, sources);
        // Raising FolderChanged for the source folder runs the constructor's handler, which
        // resyncs that folder after the move.
        _folderList.FolderChanged?.Invoke(this, sourceFolder);

        SelectionClear();
        RefreshFilteredMessages();
    }

    [RelayCommand(CanExecute = nameof(CanMarkSelectedAsNotSpam))]
    private async Task MarkAsSpam()
    {
        // Both operations are queued on the thread pool without awaiting, so the command returns
        // at once and their exceptions are not observed here.
        _ = Task.Run(_operationExecutor.SpamHandler(_messageList.SelectedMessage));
        _ = Task.Run(_operationExecutor.MarkAsSpamRouting(_messageList.SelectedMessage));
    }

    public bool CanMarkSelectedAsSpam() => _operationExecutor.IsSelectedSpam(_messageList.SelectedMessage);

    [RelayCommand(CanExecute = nameof(CanMarkSelectedAsSpam))]
    private async Task MarkAsNotSpam()
    {
        _ = Task.Run(_operationExecutor.SpamHandler(_messageList.SelectedMessage));
    }

    /// <summary>
    /// True only when a message is selected and the executor does not report it as spam.
    /// </summary>
    private bool CanMarkSelectedAsNotSpam() =>
        _messageList.SelectedMessage is not null && !_operationExecutor.IsSelectedSpam(_messageList.SelectedMessage);

    [RelayCommand]
    private async Task MarkSelectedRead(bool isRead)
    {
        // Does nothing when no message is selected.
        if (_messageList.SelectedMessage is null) { return; }

        // The server call is wrapped by the executor's handler, and the resulting delegate is
        // invoked and awaited. After that, the local IsNew flag is set to the opposite of isRead;
        // for example, isRead true gives IsNew false.
        await _operationExecutor.SpamHandler(operationAsync: async () =>
            await _mailService.MarkAsReadAsync(_messageList.SelectedFolder!, _messageList.SelectedMessage,
                isRead)).Invoke();

        _messageList.SelectedMessage.IsNew = !isRead;
    }

    [RelayCommand]
    private async Task MarkFolderRead(FolderViewModel? folder) =>
        await MarkAllReadInFolderAsync(folder);

    /// <summary>
    /// Passes false to mark all as unread; MarkFolderRead relies on the helper's default.
    /// </summary>
    [RelayCommand]
    private async Task MarkFolderUnread(FolderViewModel? folder) =>
        await MarkAllReadInFolderAsync(folder, false);

    [RelayCommand]
    private async Task MarkFolderAll((FolderViewModel? folder, bool markRead) markFolderAllArg)
    {
        // The tuple carries the folder and the read state to apply. The folder is dereferenced
        // with the null-forgiving operator, so a folder is expected.
        var sourceFolder = markFolderAllArg.folder;
        var sourceIsRead = markFolderAllArg.markRead;

        // All messages of the folder are fetched first. The executor's operation then runs on the
        // thread pool without being awaited.
        var messages = await _mailService.GetMessagesAsync(sourceFolder!);
        _ = Task.Run(_operationExecutor.IsImportantCore(sourceFolder, null, messages, setRead: sourceIsRead));
    }

    [RelayCommand]
    private async Task OpenMessage(object? button)
    {
        // Only a Button with non-null Content and an Action in its Tag is handled; anything else
        // is ignored.
        if (button is not System.Windows.Controls.Button { Content: object content, Tag: Action action })
        {
            return;
        }

        // A button whose content is the string "Recovery Image" (compared case-insensitively)
        // opens the recovery image instead of running its tag action.
        if (string.Equals(content as string, "Recovery Image", StringComparison.OrdinalIgnoreCase))
        {
            OpenRecoveryImageFromMessage();
            return;
        }

        action();
    }

    [RelayCommand]
    private void OpenExternalLink(string? url)
    {
        // Only a URL the policy turns into a URI is opened; shell execute hands that URI to the
        // system's default handler.
        if (!_urlPolicy.TryCreateSafeOpenUri(url, out var safeUri))
        {
            return;
        }

        _ = Process.Start(new ProcessStartInfo(safeUri!.AbsoluteUri) { UseShellExecute = true });
    }

    [RelayCommand]
    private void ReportError(string? stackMessage)
    {
        var name = "DrasaVan Error report";
        var to = _account.Address;
        var cc = string.Empty;
        var bcc = string.Empty;
        // The subject ends with 100 random characters from the RandomCharacters extension. The
        // time uses a two-digit year, a 12-hour clock with an AM/PM marker, and the offset from
        // UTC.
        var subject = $"[Error Report Mail]: {100.RandomCharacters()}";
        var dateTime = DateTime.Now.ToString("yy-MM-dd tt hh:mm:ss zzzzzz");
        var body = new StringBuilder();

        // The body is HTML: one header line per field, separated by <br/>, followed by the stack
        // message in bold between horizontal rules.
        body.AppendLine(@"<p>An unexpected exception has occurred. Here is information that can be used for troubleshooting:<br/>");

        body.Append(@$"Date/Time : {dateTime}<br/>");
        body.Append(@$"Name      : {name}<br/>");
        body.Append(@$"To        : {to}<br/>");
        body.Append(@$"Cc        : {cc}<br/>");
        body.Append(@$"Bcc       : {bcc}<br/>");
        body.Append(@$"Subject   : {subject}<br/>");

        body.Append(@$"<hr/><br/><b>{stackMessage}</b><br/><br/><hr/>");
        body.Append("</p>");

        var compose = new ComposeMailViewModel
        {
            Account = _account,
            Provider = _provider,
            To = to,
            Cc = cc,
            Bcc = bcc,
            Name = name,
            Subject = subject,
            Body = body.ToString(),
        };

        // The report opens in a compose window addressed to the account's own address; it is not
        // sent automatically.
        _composeWindowService.Show(compose, _account, _provider);
    }

    [RelayCommand]
    private async Task HandleAppLink(string? link)
    {
        if (string.IsNullOrWhiteSpace(link))
        {
            return;
        }

        if (!link.StartsWith("app://message/", StringComparison.OrdinalIgnoreCase))
        {
            return;
        }

        var path = link["app://message/".Length..];
        var parts = path.Split('/', 2);
        if (parts.Length != 2)
        {
            return;
        }

        string encodedFolder = parts[0], encodedId = parts[1];
        string folderId;
        string messageId;

        try
        {
            // Any exception while unescaping abandons the link.
            folderId = Uri.UnescapeDataString(encodedFolder);
            messageId = Uri.UnescapeDataString(encodedId);
        }
        catch
        {
            return;
        }

        // When nothing is selected, the message is looked up in the current folder. If it is
        // missing, the list tries to make it visible, and in thread mode the target becomes the
        // thread message that this call selected.
        var selected = _messageList.SelectedConversation?.LatestMessage;

        if (selected is null)
        {
            var target = _messageList.FindMessageByIdInCurrentFolder(messageId);

            if (target is null)
            {
                var restored = await _messageList.EnsureMessageVisibleInCurrentFolderAsync(messageId);

                if (!restored)
                {
                    return;
                }
                target = _messageList.IsThreadMode
                    ? _messageList.SelectedThreadMessage
                    : _messageList.FindMessageByIdInCurrentFolder(messageId);
            }

            // Marking as read is started without awaiting. The conversation is then built from the
            // target, the message is selected, its content is read, and the body is loaded in the
            // background.
            _ = CommandsControl.Instance.MarkSelectedReadCommand.ExecuteAsync(true);
            _messageList.SelectedConversation = target is null
                ? null
                : _messageList.BuildConversation(target);
            _messageList.SelectedMessage = target;

            _messageList.ReadContent();
            _ = LoadBodyContentAsync(target?.Id, target);
            return;
        }

        // With an existing selection, the list applies the linked message by id, and the result
        // only ends the method.
        if (_messageList.ApplyLinkedMessageById(messageId))
        {
            return;
        }
    }

    [RelayCommand]
    private async Task EditDraft()
    {
        var selected = _messageList.SelectedConversation?.LatestMessage;
        // Editing is only allowed when the selected item is one of the startable templates.
        if (!StartableTemplates.Contains(selected))
        {
            return;
        }

        _logger?.LogInformation("Edit draft: retrieving startable templates");
        var allStartableTemplates = await GetStartableTemplatesAsync();
        _logger?.LogInformation("Edit draft: retrieved {Count} templates", allStartableTemplates.Count);

        // Templates are matched by exact subject, and the first match wins.
        var template = allStartableTemplates.FirstOrDefault(candidate => candidate.Subject == selected!.Subject);
        if (template is null)
        {
            var available = string.Join(", ", allStartableTemplates.Select(candidate => candidate.Subject));
            _logger?.LogWarning(
                "Edit draft: template subject '{Subject}' was not found. Available templates: {Available}. Auto re-indexing for.",
                selected!.Subject,
                available);

            var folder = _messageList.SelectedFolder;
            // Only in the folder with id "startable-draft" does a missing match trigger a
            // reconnect, a template service start, a background resync and a re-fetch. A template
            // found there by the same subject is opened, and any failure is logged.
            if (folder?.Id == "startable-draft")
            {
                try
                {
                    await _mailService.ConnectAsync(_account, _provider);
                    await _templateService.StartAsync(_account, _provider);
                    _logger?.LogInformation("Edit draft: auto-start of template service completed, reloading draft folder");

                    _ = SyncFolderInBackgroundAsync(folder.Id);

                    var refreshed = await _mailService.GetStartableTemplatesAsync(folder.Id);
                    var refreshedTemplate =
                        refreshed.FirstOrDefault(candidate => candidate.Subject == selected.Subject);
                    if (refreshedTemplate is not null)
                    {
                        _logger?.LogInformation(
                            "Edit draft: matched template after re-index subject '{Subject}'.",
                            refreshedTemplate.Subject);
                        await OpenComposeWindowForTemplateAsync(refreshedTemplate);
                        return;
                    }
                }
                catch (Exception ex)
                {
                    _logger?.LogWarning(
                        ex,
                        "Edit draft: auto-start and re-index failed for folder {FolderId}",
                        folder.Id);
                }
            }

            // Without a refreshed match, the selected item itself is opened as the template.
            await OpenComposeWindowForTemplateAsync(selected);
            return;
        }

        await OpenComposeWindowForTemplateAsync(template);
    }

    private async Task OpenComposeWindowForTemplateAsync(MailTemplate template)
    {
        // Returns without opening anything when the template is null, no draft can be created, or
        // the new window's DataContext is not a ComposeMailViewModel.
        if (template is null)
        {
            return;
        }

        if (_templateService.CreateDraftFromTemplate(template) is not { } draft)
        {
            return;
        }

        var window = new ComposeMailWindow();

        if (window.DataContext is not ComposeMailViewModel vm)
        {
            return;
        }

        // The draft is applied first; then account, provider and the draft override are set, and
        // recipient data is initialized last.
        vm.ApplyDraft(draft);
        vm.Account = _account;
        vm.Provider = _provider;
        vm.DraftOverride = draft;
        vm.InitializeRecipientData();

        window.ShowInTaskbar = false;
        // The owner is the shell's main window, or the application's main window when there is no
        // shell.
        window.Owner = App.Shell?.MainWindow ?? System.Windows.Application.Current.MainWindow;
        window.Show();
    }

    /// <summary>
    /// True only when the Inbox is selected and the selected item is a startable template.
    /// </summary>
    private bool IsInboxFolderForStartableTemplate() =>
        _messageList.SelectedFolder?.Kind == MailFolderKind.Inbox && CanRunStartableTemplateActions();

    private bool CanRunStartableTemplateActions() =>
        StartableTemplates.Contains(_messageList.SelectedConversation?.LatestMessage);

    /// <summary>
    /// Starting counts as running, so a service that is still starting is treated the same as one
    /// already started.
    /// </summary>
    private static bool IsTemplateRunningSnapshot(TemplateServiceSnapshot snapshot) =>
        snapshot.State is TemplateServiceState.Running or TemplateServiceState.Starting;
}
