/*
 * Holds the state behind the main mail window: accounts, folders, the message list, the selected
 * items, search options, history import and template state. The constructor stores the services.
 * Only the account store, provider factory and cache are required, and null optional services are
 * checked before use. It starts update polling when an update client is given and builds bindable
 * views over Accounts and Messages. It then wires the subscriptions and a periodic refresh tied to
 * _disposables, and loads accounts and templates. The attachment helpers save one attachment to a
 * path the user picks and collect risk warnings for an attachment.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Threading;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Cysharp.Text;
using Microsoft.Extensions.Logging;
using ObservableCollections;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Attachments;
using DrasaVan.Core.Models;
using DrasaVan.Services;
using DrasaVan.Core.Screening;
using R3;
using DrasaVan.License;
using DrasaVan.Licensing.Updates;
using DrasaVan.Localization;

namespace DrasaVan.ViewModels;

public partial class MainWindowViewModel : ObservableObject, IDisposable
{
    const int PageSize = 200;
    const int SearchResultLimit = 200;
    private readonly IAccountStore _accountStore;
    private readonly IMailProviderFactory _providerFactory;
    private readonly IMailCache _cache;
    private readonly ILogger _log;

    private bool _isFirstFolderLoad = true;

    private IDisposable? _threadMessagesSubscription;

    private IDisposable? _newLiveSubscription;

    private IDisposable? _updateCheckSubscription;

    private CancellationTokenSource? _threadLoadCts;

    private readonly ConcurrentDictionary<string, MessageBodyPrefetcher> _prefetchers = new();

    private readonly IWindowService? _windows;
    private readonly IUserDialogService? _dialogs;
    private readonly IExternalLauncher? _launcher;
    private readonly IAddressHistory? _addressHistory;
    private readonly IThemeService? _theme;
    private readonly ILanguageService? _language;
    private readonly ILicenseGate? _licenseGate;
    private readonly IAppSettingsStore? _settings;
    private readonly ITemplateStore? _templates;
    private readonly R3.CompositeDisposable _disposables = new();

    public UpdateNoticeViewModel? UpdateNotice { get; }

    /// <summary>Starts the background poll.</summary>
    private void StartUpdateChecks()
    {
        // The constructor calls this only when UpdateNotice is non-null, which is why the
        // null-forgiving operator holds; saved state is loaded before the first check runs.
        UpdateNotice!.LoadState();
        // Starts an immediate check without waiting for it, so the first result does not have to
        // wait a full Period; later checks come from the interval below.
        _ = UpdateNotice.CheckAsync(default);
        // Sequential means a tick that arrives while a check is still running is queued and
        // handled after it, not dropped. The handler runs on the synchronization context captured
        // at subscription.
        _updateCheckSubscription = Observable.Interval(UpdateNoticeViewModel.Period)
            .ObserveOnCurrentSynchronizationContext()
            .SubscribeAwait(OnCheckForUpdatesAsync, AwaitOperation.Sequential);
    }

    private readonly NotifyCollectionChangedSynchronizedViewList<AccountViewModel> _accountsView;

    [ObservableProperty] AccountViewModel? _selectedAccount;

    /// <summary>
    /// Changing the folder re-evaluates whether the spam and not-spam commands can run.
    /// </summary>
    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(MarkAsSpamCommand))]
    [NotifyCanExecuteChangedFor(nameof(MarkAsNotSpamCommand))]
    FolderViewModel? _selectedFolder;

    private readonly NotifyCollectionChangedSynchronizedViewList<MessageViewModel> _messagesViewList;
    readonly ISynchronizedView<MessageViewModel, MessageViewModel> _messagesView;
    /// <summary>
    /// Same re-evaluation as for the folder, because the spam commands also depend on the selected
    /// message.
    /// </summary>
    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(MarkAsSpamCommand))]
    [NotifyCanExecuteChangedFor(nameof(MarkAsNotSpamCommand))]
    MessageViewModel? _selectedMessage;

    [ObservableProperty] string _statusText = string.Empty;

    /// <summary>
    /// Raises ShowLoadMore as well, since that value depends on this flag.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ShowLoadMore))]
    private bool _hasOlderMessages;

    private const int LiveListingLimit = 200;

    private const int DbPageSize = 50;

    private static readonly TimeSpan SpamFlushMaxWait = TimeSpan.FromSeconds(2);

    private static readonly TimeSpan PrefetchRescanDelay = TimeSpan.FromSeconds(30);

    private static readonly TimeSpan StatusResetDelay = TimeSpan.FromSeconds(5);

    /// <summary>
    /// Also feeds ShowLoadMore, so a change here must notify it too.
    /// </summary>
    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(ShowLoadMore))]
    private bool _isReadOnlyCache;

    private int _liveWindowLimit;

    [ObservableProperty] string _searchKeywords = string.Empty;

    [ObservableProperty] bool _searchServerWide;

    [ObservableProperty] bool _isTagFilterOpen;

    private HashSet<string>? _attachmentSignatureExclusions;

    private readonly ObservableList<FolderViewModel> _folders = [];
    private readonly string _defaultAttachmentDir;

    [ObservableProperty]
    private bool _prefetchBodies;

    /// <summary>
    /// Lists the six kinds Inbox, Sent, Drafts, Archive, Junk and Trash in that order.
    /// </summary>
    private static readonly MailFolderKind[] SystemFolderKinds = [MailFolderKind.Inbox, MailFolderKind.Sent, MailFolderKind.Drafts, MailFolderKind.Archive, MailFolderKind.Junk, MailFolderKind.Trash];

    private const int AutoDownloadWindowSize = 60;
    private const int PrefetchIdleDelayMs = 5000;
    private const int ThreadLoadTimeoutMs = 5000;

    [ObservableProperty]
    [NotifyCanExecuteChangedFor(nameof(ImportHistoryCommand))]
    private bool _isImportingHistory;

    private static readonly TimeSpan HistoryImportSpacing = TimeSpan.FromMilliseconds(200);

    private const int MaxHistoryImportCount = 100000;
    private const int DefaultHistoryImportCount = 100;
    private const int HistoryImportBatchSize = 400;
    private const int HistoryImportProgressStep = 100;

    private int _historyImportCount;

    private CancellationTokenSource? _historyImportCts;

    private const int MaxTemplateCount = 1000;

    private readonly ObservableCollection<MailTemplate> _templateItems = [];

    /// <summary>
    /// Every parameter after the cache is optional and may be null. refreshPeriod falls back to
    /// three minutes when null.
    /// </summary>
    public MainWindowViewModel(IAccountStore accountStore, IMailProviderFactory mailProviderFactory, IMailCache cache,
        IWindowService? windows = null, IUserDialogService? dialogs = null, IExternalLauncher? launcher = null,
        IAddressHistory? addressHistory = null, IThemeService? theme = null, ILanguageService? language = null,
        ILicenseGate? licenseGate = null, IAppSettingsStore? settings = null, ITemplateStore? templates = null,
        UpdateClient? updates = null, TimeSpan? refreshPeriod = null)
    {
        _log = AppLog.CreateLogger("<unreadable>");
        _settings = settings;
        _templates = templates;
        // An update notice exists only when an update client is passed; dialogs may still be null
        // here.
        UpdateNotice = updates is null ? null : new UpdateNoticeViewModel(updates, dialogs);
        _accountStore = accountStore;
        _providerFactory = mailProviderFactory;
        _cache = cache;
        _windows = windows;
        _dialogs = dialogs;
        _launcher = launcher;
        _addressHistory = addressHistory;
        _theme = theme;
        _language = language;
        _licenseGate = licenseGate;
        _defaultAttachmentDir = ResolveAttachmentDirectory(licenseGate);
        if (_theme != null)
        {
            // Any theme other than Light counts as dark, so the preview starts in step with the
            // current theme before later changes arrive through ThemeChanged.
            Preview.IsDarkTheme = _theme.CurrentTheme != AppTheme.Light;
            _theme.ThemeChanged += OnThemeChanged;
        }
        if (UpdateNotice != null)
        {
            StartUpdateChecks();
        }
        // Both bindable views are built before ConfigureSubscriptions and InitializeAccounts run.
        _accountsView = Accounts.ToNotifyCollectionChanged();
        // An identity view where each message maps to itself, wrapped next into a list that raises
        // collection-change notifications for binding.
        _messagesView = Messages.CreateView(message => message);
        _messagesViewList = _messagesView.ToNotifyCollectionChanged();
        _licenseBanner = ComputeLicenseBanner(licenseGate);
        ConfigureSubscriptions();
        // Lists mail that arrived on the server every few minutes; a tick while a refresh runs is dropped.
        Observable.Interval(refreshPeriod ?? TimeSpan.FromMinutes(3)).ObserveOnCurrentSynchronizationContext()
            .SubscribeAwait(OnRefreshAsync, AwaitOperation.Drop).AddTo(_disposables);
        InitializeAccounts();
        InitializeTemplates();
    }

    [RelayCommand]
    private void ShowRemoteImages()
    {
        // Lets the preview load remote images; nothing in this method turns it back off.
        Preview.AllowRemoteImages = true;
    }

    private void SaveAttachment(MailAttachment attachment)
    {
        // Without a dialog service there is no way to pick a path, so the save is skipped
        // silently.
        if (_dialogs == null)
        {
            return;
        }
        string? path = _dialogs.PickSaveFilePath(attachment.FileName);
        // A null path means the picker was cancelled, and nothing is written.
        if (path == null)
        {
            return;
        }
        // Writes the whole content in one call and replaces any file already at that path.
        File.WriteAllBytes(path, attachment.Content);
        // The status shows only the file name. For example, a file saved as C:\x\report.pdf is
        // reported as report.pdf.
        StatusText = ZString.Format<string>(Strings.Attachment_Saved, Path.GetFileName(path));
    }

    private static string GetDefaultAttachmentDirectory()
    {
        // Uses the Downloads folder under the user profile. CreateDirectory does nothing if the
        // folder exists, so the returned path exists once this returns.
        string directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "Downloads");
        Directory.CreateDirectory(directory);
        return directory;
    }

    private static IReadOnlyList<string> AttachmentWarnings(MailAttachment attachment)
    {
        // Capacity 3 matches the three warnings this method can add, and the result is empty when
        // none apply.
        List<string> warnings = new(3);
        // This check looks only at the file name's extension.
        if (AttachmentRisk.IsDangerousExtension(attachment.FileName))
        {
            warnings.Add(Strings.AttachmentDialog_Warning_DangerousExtension);
        }
        // Inspects the bytes as well as the name, so a file with a harmless extension can still
        // raise the spoofing or archive warnings. Warnings always come in the order extension,
        // spoofing, archive.
        AttachmentContentInspection inspection = AttachmentContentInspection.Inspect(attachment.FileName, attachment.Content);
        if (inspection.ExecutableSpoofing)
        {
            warnings.Add(Strings.AttachmentDialog_Warning_ExecutableSpoofing);
        }
        if (inspection.PasswordProtectedArchive)
        {
            warnings.Add(Strings.AttachmentDialog_Warning_PasswordProtectedArchive);
        }
        return warnings;
    }
}
