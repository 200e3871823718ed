using System.Collections.Concurrent;
using System.ComponentModel;
using System.Linq;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Cysharp.Text;
using Microsoft.Extensions.DependencyInjection;
using ObservableCollections;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;
using DrasaVan.License;
using DrasaVan.Licensing;
using DrasaVan.Localization;
using DrasaVan.Services;
using R3;
using ZLinq;

namespace DrasaVan.ViewModels;

public partial class MainWindowViewModel : ObservableObject, IDisposable
{
    private readonly MessagePreviewViewModel _preview = new();
    private readonly ObservableList<AccountViewModel> _accounts = [];
    private readonly ObservableList<MessageViewModel> _messages = [];
    private readonly string? _licenseBanner;

    public MessagePreviewViewModel Preview => _preview;
    public ObservableList<AccountViewModel> Accounts => _accounts;
    public NotifyCollectionChangedSynchronizedViewList<AccountViewModel> AccountsView => _accountsView;
    public bool ShowLoadMore => HasOlderMessages && !IsReadOnlyCache;

    /// <summary>
    /// License-status banner text shown by the main window. Null when nothing should be shown
    /// (licensed / no active trial) or when the gate could not be established.
    /// </summary>
    public string? LicenseBanner => _licenseBanner;

    /// <summary>
    /// Maps the gate's trial state to banner text; a missing gate yields no banner rather than an
    /// error text.
    /// </summary>
    private static string? ComputeLicenseBanner(ILicenseGate? gate)
    {
        if (gate is null)
        {
            return null;
        }

        var trial = gate.TrialState;
        // Invalid and GraceExpired take priority over trial status; a missing day count is shown
        // as 0 rather than suppressing the banner.
        return trial.Mode switch
        {
            OperationMode.Blocked => Strings.License_Banner_Invalid,
            OperationMode.ReadOnly => Strings.License_Banner_Expired,
            OperationMode.GracePeriod => ZString.Format(Strings.License_Banner_Grace, trial.GraceDaysRemaining ?? 0),
            _ => trial.Status == TrialStatus.Active
                ? ZString.Format(Strings.License_Banner_Trial, trial.DaysRemaining ?? 0)
                : null
        };
    }

    /// <summary>
    /// Formats a load error for display, substituting the "free trial over" text when the
    /// failure is the entitlement gate (SubscriptionLapsedException) rather than a connection problem.
    /// </summary>
    private static string DescribeLoadError(Exception ex, string format) =>
        ex is SubscriptionLapsedException
            ? Strings.Main_Error_SubscriptionLapsed
            : ZString.Format(format, ex.Message);

    #region UI Control
    private void ConfigureSubscriptions()
    {
        // Passing false skips the current value, so handlers run only on real changes after
        // construction, not once at setup.
        this.ObservePropertyChanged(x => x.UnreadOnly, false)
            .Subscribe(HandleUnreadOnlyChanged)
            .AddTo(_disposables);

        // Switch cancels the previous load when the selection changes again, so a slow load for an
        // earlier account cannot overwrite the newer one.
        this.ObservePropertyChanged(x => x.SelectedAccount, false)
            .SubscribeAwait(HandleSelectedAccountChangedAsync, AwaitOperation.Switch, configureAwait: true, cancelOnCompleted: false)
            .AddTo(_disposables);

        this.ObservePropertyChanged(x => x.SelectedFolder, false)
            .SubscribeAwait(HandleSelectedFolderChangedAsync, AwaitOperation.Switch, configureAwait: true, cancelOnCompleted: false)
            .AddTo(_disposables);

        // Debounced so a search runs only after typing pauses; Switch then drops any search still
        // running for an older query.
        this.ObservePropertyChanged(x => x.SearchQuery, false)
            .Debounce(SearchDebounceDelay)
            // Debounce's timer fires on the thread pool; the handler runs back on the creating (UI) thread.
            .ObserveOnCurrentSynchronizationContext()
            .SubscribeAwait(HandleSearchQueryChangedAsync, AwaitOperation.Switch, configureAwait: true, cancelOnCompleted: false)
            .AddTo(_disposables);

        // The debounced async handler loads the preview, while the undebounced subscription below
        // reacts on every change without waiting for the pause.
        this.ObservePropertyChanged(x => x.SelectedMessage, false)
            .Debounce(LazyLoadCooldown)
            .ObserveOnCurrentSynchronizationContext()
            .SubscribeAwait(HandleSelectedMessageChangedAsync, AwaitOperation.Switch, configureAwait: true, cancelOnCompleted: false)
            .AddTo(_disposables);

        this.ObservePropertyChanged(x => x.SelectedMessage, false)
            .Subscribe(HandleSelectedMessageChanged)
            .AddTo(_disposables);

        // Registered after the async folder handler, so for each folder change this synchronous
        // handler is subscribed second.
        this.ObservePropertyChanged(x => x.SelectedFolder, false)
            .Subscribe(HandleSelectedFolderChanged)
            .AddTo(_disposables);
    }

    private void OnThemeChanged(object? sender, EventArgs e)
    {
        // The theme source is optional; without it the preview keeps its current theme flag.
        if (_theme == null)
        {
            return;
        }

        // Any theme other than Light counts as dark.
        Preview.IsDarkTheme = _theme.CurrentTheme != AppTheme.Light;
    }
    #endregion

    #region Dispose
    public void Dispose()
    {
        // Cancel before Dispose so work observing the token sees cancellation rather than a
        // disposed source.
        _threadLoadCts?.Cancel();
        _threadLoadCts?.Dispose();
        _threadLoadCts = null;
        // Supersede any in-flight connect step, then cancel the current one.
        Interlocked.Increment(ref _loadSeq);
        _historyImportCts?.Cancel();
        _historyImportCts = null;

        if (_theme != null)
        {
            // Unhooks the handler so the theme source no longer references this view model after
            // it is closed.
            _theme.ThemeChanged -= OnThemeChanged;
        }
        _threadMessagesSubscription?.Dispose();
        _threadMessagesSubscription = null;
        _newLiveSubscription?.Dispose();
        _newLiveSubscription = null;
        _updateCheckSubscription?.Dispose();
        _updateCheckSubscription = null;
        // Disposing the bag ends every subscription from ConfigureSubscriptions, so no handler
        // fires during the view teardown below.
        _disposables.Dispose();

        // Views are released after the subscriptions that feed them.
        MessagesView.Dispose();
        _messagesView.Dispose();
        AccountsView.Dispose();
    }
    #endregion

    #region Messages
    [RelayCommand]
    private void ShowPreferences()
    {
        if (_windows == null || _settings == null)
        {
            return;
        }

        // Preferences receive only concrete accounts; the aggregate entry is filtered out.
        var preferences = new PreferencesViewModel(
            _settings,
            _theme,
            _language,
            Accounts.AsValueEnumerable().Where(vm => !vm.IsAggregate).ToList(),
            _templates);
        _windows.ShowPreferences(preferences);
    }

    public ObservableList<MessageViewModel> Messages => _messages;
    public NotifyCollectionChangedSynchronizedViewList<MessageViewModel> MessagesView => _messagesViewList;

    /// <summary>
    /// Opens the compose window for a new draft.
    /// </summary>
    private void RequestComposeWindow(MailDraft draft)
    {
        if (_windows == null || _dialogs == null)
        {
            return;
        }

        // A draft needs a concrete sending account; with none, the user is warned and no window
        // opens.
        var account = ResolveComposeSender();
        if (account is null)
        {
            _dialogs.ShowWarning(Strings.Main_SelectAccountFirst);
            return;
        }

        try
        {
            var compose = new ComposeViewModel(
                Accounts,
                account,
                draft,
                _templates,
                _dialogs,
                _addressHistory,
                _settings);
            // Subscribed before the window is shown so deleting the original draft is observed
            // from the start.
            compose.OriginalDraftDeleted += OnOriginalDraftDeleted;
            _windows.ShowCompose(compose);
        }
        catch (Exception ex)
        {
            // Construction or showing failures are reported as a warning instead of propagating
            // out of the command.
            _dialogs.ShowWarning(
                ZString.Format(Strings.Main_Error_OpenCompose, ex.Message));
        }
    }

    /// <summary>
    /// Resolves which account a locally-created message (compose / reply / forward) is sent from, in order:
    /// 1. The account of the (real) currently selected message — when replying, the reply's recipient is
    ///    taken from that same message, so the sender follows it (also when replying from the aggregate
    ///    folder, where the selected message knows its concrete account).
    /// 2. The currently selected account — when a plain folder of an account (e.g. Sent) is open.
    /// 3. The first available account.
    /// </summary>
    private AccountViewModel? ResolveComposeSender() =>
        SelectedMessage?.SourceAccount is { IsAggregate: false } selectedSender
            ? selectedSender
            : SelectedAccount is { IsAggregate: false } selected
                ? selected
                : Accounts.AsValueEnumerable().FirstOrDefault(x => !x.IsAggregate);

    [RelayCommand]
    private void ShowAbout()
    {
        _windows?.ShowAbout();
    }

    [RelayCommand]
    private void ShowHelp()
    {
        _windows?.ShowHelp();
    }

    [RelayCommand]
    private void ShowLicense()
    {
        _windows?.ShowLicense();
    }

    private void ApplyMessageFilter()
    {
        _messagesView.AttachFilter(message => IsMessageVisible(message));
    }

    private MessageViewModel CreateMessageViewModel(MailMessage message, AccountViewModel account)
    {
        return new MessageViewModel(message) { IsRead = message.IsRead, SourceAccount = account };
    }
    #endregion

    #region Message Commands
    /// <summary>
    /// Shows the thread window for the currently selected message.
    /// The aggregate (all accounts) view supplies every account's own address, so a chain that
    /// crosses accounts (the user replied from a different account than the original arrived
    /// at) still links the user's own sends; a single-account view passes its own account.
    /// </summary>
    [RelayCommand]
    private void ShowThread()
    {
        var message = SelectedMessage;
        if (message == null || _windows == null)
        {
            return;
        }

        // A null account id in the aggregate folder lets the thread view span all accounts;
        // otherwise the message's own account wins over the folder's.
        var accountId = SelectedFolder is AggregateFolderViewModel
            ? null
            : (message.SourceAccount ?? SelectedFolder?.Account)?.Account.Id;
        // Deferred query over the aggregate-free list; it is evaluated whenever the thread view
        // enumerates it.
        var myAddresses = Accounts
            .Where(vm => !vm.IsAggregate)
            .Select(vm => vm.Account.EmailAddress);

        _windows.ShowThreadGraph(new ThreadGraphViewModel(
            _cache, message.Message, accountId, myAddresses, _windows, _theme, FetchFullMessageAsync));
    }
    #endregion

    #region Ball Board

    /// <summary>Opens the ball board for the selected account, or for the first concrete one.</summary>
    [RelayCommand]
    private void ShowBallBoard()
    {
        if (_windows == null || _dialogs == null) return;

        // Same fallback as the compose sender minus the selected-message step: the selected
        // concrete account, else the first concrete one.
        var account = SelectedAccount is { IsAggregate: false } selected
            ? selected
            : Accounts.AsValueEnumerable().FirstOrDefault(x => !x.IsAggregate);
        if (account == null)
        {
            _dialogs.ShowWarning(Strings.Main_SelectAccountFirst);
            return;
        }

        // Only this account's address counts as the user's own on the board, unlike the aggregate
        // thread view.
        var myAddresses = new[] { account.Account.EmailAddress };

        // Opening a thread from the board stays scoped to the board's account and completes
        // synchronously.
        Func<MailMessage, Task> showNext = next =>
        {
            _windows.ShowThreadGraph(new ThreadGraphViewModel(
                _cache, next, account.Account.Id, myAddresses, _windows, _theme, FetchFullMessageAsync));
            return Task.CompletedTask;
        };

        var board = new BallBoardViewModel(
            _cache, _windows, account.Account.Id, myAddresses, showNext, null);
        _windows.ShowBallBoard(board);
    }
    #endregion

}
