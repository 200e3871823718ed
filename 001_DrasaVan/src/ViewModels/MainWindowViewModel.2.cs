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
using DrasaVan.Licensing;
using DrasaVan.Localization;
using DrasaVan.Services;
using R3;
using ZLinq;

namespace DrasaVan.ViewModels;

public partial class MainWindowViewModel : ObservableObject, IDisposable
{
    public MessagePreviewViewModel Preview => _o______l______l______o;
    public ObservableList<AccountViewModel> Accounts => _____l____0_____I___;
    public NotifyCollectionChangedSynchronizedViewList<AccountViewModel> AccountsView => _____O____I__o_____O_____O___;
    public bool ShowLoadMore => CanLoadMore && IsScrolledToBottom;

    /// <summary>
    /// License-status banner text shown by the main window. Null when nothing should be shown
    /// (licensed / no active trial) or when the gate could not be established.
    /// </summary>
    public string? LicenseBanner => _____o__l____l_____o__;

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
            OperationMode.Invalid => Strings.License_Banner_Invalid,
            OperationMode.GraceExpired => Strings.License_Banner_Expired,
            OperationMode.Grace => ZString.Format(Strings.License_Banner_Grace, trial.GraceDaysRemaining ?? 0),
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
            .AddTo(__l____O______l______o);

        // Switch cancels the previous load when the selection changes again, so a slow load for an
        // earlier account cannot overwrite the newer one.
        this.ObservePropertyChanged(x => x.SelectedAccount, false)
            .SubscribeAwait(HandleSelectedAccountChangedAsync, AwaitOperation.Switch, configureAwait: true, cancelOnCompleted: false)
            .AddTo(__l____O______l______o);

        this.ObservePropertyChanged(x => x.SelectedFolder, false)
            .SubscribeAwait(HandleSelectedFolderChangedAsync, AwaitOperation.Switch, configureAwait: true, cancelOnCompleted: false)
            .AddTo(__l____O______l______o);

        // Debounced so a search runs only after typing pauses; Switch then drops any search still
        // running for an older query.
        this.ObservePropertyChanged(x => x.SearchQuery, false)
            .Debounce(_____l______O______l___o)
            .SubscribeAwait(HandleSearchQueryChangedAsync, AwaitOperation.Switch, configureAwait: true, cancelOnCompleted: false)
            .AddTo(__l____O______l______o);

        // The debounced async handler loads the preview, while the undebounced subscription below
        // reacts on every change without waiting for the pause.
        this.ObservePropertyChanged(x => x.SelectedMessage, false)
            .Debounce(___l____0__I_____O____o)
            .SubscribeAwait(HandleSelectedMessageChangedAsync, AwaitOperation.Switch, configureAwait: true, cancelOnCompleted: false)
            .AddTo(__l____O______l______o);

        this.ObservePropertyChanged(x => x.SelectedMessage, false)
            .Subscribe(HandleSelectedMessageChanged)
            .AddTo(__l____O______l______o);

        // Registered after the async folder handler, so for each folder change this synchronous
        // handler is subscribed second.
        this.ObservePropertyChanged(x => x.SelectedFolder, false)
            .Subscribe(HandleSelectedFolderChanged)
            .AddTo(__l____O______l______o);
    }

    private void OnThemeChanged(object? sender, EventArgs e)
    {
        // The theme source is optional; without it the preview keeps its current theme flag.
        if (___l______0______I______O______o == null)
        {
            return;
        }

        // Any theme other than Light counts as dark.
        Preview.IsDarkTheme = ___l______0______I______O______o.CurrentTheme != AppTheme.Light;
    }
    #endregion

    #region Dispose
    public void Dispose()
    {
        // Cancel before Dispose so work observing the token sees cancellation rather than a
        // disposed source.
        _l_____O___l_____o?.Cancel();
        _l_____O___l_____o?.Dispose();
        _l_____O___l_____o = null;
        // Supersede any in-flight connect step, then cancel the current one.
        Interlocked.Increment(ref ___O______I__o____O___O___);
        _____l____O___l__o?.Cancel();
        _____l____O___l__o = null;

        if (___l______0______I______O______o != null)
        {
            // Unhooks the handler so the theme source no longer references this view model after
            // it is closed.
            ___l______0______I______O______o.ThemeChanged -= OnThemeChanged;
        }
        ___l__0__I?.Dispose();
        ___l__0__I = null;
        __O______l____l____o______I___?.Dispose();
        __O______l____l____o______I___ = null;
        ____l______O__l______o___?.Dispose();
        ____l______O__l______o___ = null;
        // Disposing the bag ends every subscription from ConfigureSubscriptions, so no handler
        // fires during the view teardown below.
        __l____O______l______o.Dispose();

        // Views are released after the subscriptions that feed them.
        MessagesView.Dispose();
        _l______O______0_.Dispose();
        AccountsView.Dispose();
    }
    #endregion

    #region Messages
    [RelayCommand]
    private void ShowPreferences()
    {
        if (___O____l____I___I == null || __l___O_____l___o__ == null)
        {
            return;
        }

        // Preferences receive only concrete accounts; the aggregate entry is filtered out.
        var preferences = new PreferencesViewModel(
            __l___O_____l___o__,
            ___l______0______I______O______o,
            _l__O__l___o,
            Accounts.AsValueEnumerable().Where(vm => !vm.IsAggregate).ToList(),
            ____o__l___l_____o_);
        ___O____l____I___I.ShowPreferences(preferences);
    }

    public ObservableList<MessageViewModel> Messages => ____O___l__I__I_;
    public NotifyCollectionChangedSynchronizedViewList<MessageViewModel> MessagesView => ___o_____l__l____o___;

    /// <summary>
    /// Opens the compose window for a new draft.
    /// </summary>
    private void RequestComposeWindow(MailDraft draft)
    {
        if (___O____l____I___I == null || _____O____l___I______I == null)
        {
            return;
        }

        // A draft needs a concrete sending account; with none, the user is warned and no window
        // opens.
        var account = ResolveComposeSender();
        if (account is null)
        {
            _____O____l___I______I.ShowWarning(Strings.Main_SelectAccountFirst);
            return;
        }

        try
        {
            var compose = new ComposeViewModel(
                Accounts,
                account,
                draft,
                ____o__l___l_____o_,
                _____O____l___I______I,
                _l_____0_____I___,
                __l___O_____l___o__);
            // Subscribed before the window is shown so deleting the original draft is observed
            // from the start.
            compose.OriginalDraftDeleted += OnOriginalDraftDeleted;
            ___O____l____I___I.ShowDraftEditorWindow(compose);
        }
        catch (Exception ex)
        {
            // Construction or showing failures are reported as a warning instead of propagating
            // out of the command.
            _____O____l___I______I.ShowWarning(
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
        ___O____l____I___I?.ShowAboutWindow();
    }

    [RelayCommand]
    private void ShowHelp()
    {
        ___O____l____I___I?.ShowHelpWindow();
    }

    [RelayCommand]
    private void ShowLicense()
    {
        ___O____l____I___I?.ShowLicenseWindow();
    }

    private void ApplyMessageFilter()
    {
        _l______O______0_.AttachFilter(message => MatchesMessageFilter(message));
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
        if (message == null || ___O____l____I___I == null)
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

        ___O____l____I___I.ShowThreadWindow(new ThreadGraphViewModel(
            ____O__I____o___O___O__, message.Message, accountId, myAddresses, ______l_____0______I__O__o, ___l______0______I______O______o, LoadThreadMessageAsync));
    }
    #endregion

    #region Ball Board

    /// <summary>Opens the ball board for the selected account, or for the first concrete one.</summary>
    [RelayCommand]
    private void ShowBallBoard()
    {
        if (___O____l____I___I == null || _____O____l___I______I == null) return;

        // Same fallback as the compose sender minus the selected-message step: the selected
        // concrete account, else the first concrete one.
        var account = SelectedAccount is { IsAggregate: false } selected
            ? selected
            : Accounts.AsValueEnumerable().FirstOrDefault(x => !x.IsAggregate);
        if (account == null)
        {
            _____O____l___I______I.ShowWarning(Strings.Main_SelectAccountFirst);
            return;
        }

        // Only this account's address counts as the user's own on the board, unlike the aggregate
        // thread view.
        var myAddresses = new[] { account.Account.EmailAddress };

        // Opening a thread from the board stays scoped to the board's account and completes
        // synchronously.
        Func<MailMessage, Task> showNext = next =>
        {
            ___O____l____I___I.ShowThreadWindow(new ThreadGraphViewModel(
                ____O__I____o___O___O__, next, account.Account.Id, myAddresses, ______l_____0______I__O__o, ___l______0______I______O______o, LoadThreadMessageAsync));
            return Task.CompletedTask;
        };

        var board = new BallBoardViewModel(
            ____O__I____o___O___O__, ___O____l____I___I, account.Account.Id, myAddresses, showNext, null);
        ___O____l____I___I.ShowBallBoardWindow(board);
    }
    #endregion

}
