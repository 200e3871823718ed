/*
 * Opens the app's windows on behalf of view models, giving each the current main window as its
 * owner. The constructor keeps services that only some windows use; the optional ones may be null
 * and are passed on unchanged. Preferences, About, License and Accounts open modally through
 * ShowDialog and block until closed, while the others return at once. The ball board is kept as a
 * single instance, tracked in a field that is cleared when it closes.
 */
using System.Windows;
using DrasaVan.Core.Abstractions;
using DrasaVan.ViewModels;
using DrasaVan.Views;

namespace DrasaVan.Services;

/// <summary>
/// ViewModel からウィンドウを開くための実装。モーダル (ShowDialog) / 非モーダル (Show) の両対応。
/// ウィンドウのオーナーは Application.Current.MainWindow から解決する。
/// </summary>
public sealed class WindowService : IWindowService
{
    private readonly IAccountStore _accountStore;
    private readonly ISecretProtector _protector;
    private readonly IOAuthTokenProvider? _oauth;
    private readonly IGmailOAuthProvider? _gmailOAuth;
    private readonly IExternalLauncher? _launcher;
    private readonly IClipboardService? _clipboard;
    private readonly DrasaVan.License.ILicenseGate? _licenseGate;

    // フローティングボール窓。閉じられたら null に戻す。
    private DrasaVan.Views.BallBoardWindow? _ballBoard;

    public WindowService(IAccountStore accountStore, ISecretProtector protector, IOAuthTokenProvider? oauth = null,
                         IGmailOAuthProvider? gmailOAuth = null, IExternalLauncher? launcher = null,
                         IClipboardService? clipboard = null, DrasaVan.License.ILicenseGate? licenseGate = null)
    {
        _accountStore = accountStore;
        _protector = protector;
        _oauth = oauth;
        _gmailOAuth = gmailOAuth;
        _launcher = launcher;
        _clipboard = clipboard;
        _licenseGate = licenseGate;
    }

    /// <summary>
    /// Read on every call, so it is null when there is no Application or no main window yet, and
    /// the window then opens without an owner.
    /// </summary>
    private static Window? Owner => Application.Current?.MainWindow;

    /// <summary>スレッドの相関図をモードレス (非モーダル) で開く。</summary>
    public void ShowThreadGraph(ThreadGraphViewModel thread)
    {
        var window = new ThreadGraphWindow
        {
            DataContext = thread,
            Owner = Owner
        };
        window.Show(); // モードレス: 一覧画面を操作できる
    }

    /// <summary>フローティングボール窓が開いているか。</summary>
    public bool IsBallBoardOpen => _ballBoard != null;

    /// <summary>フローティングボール窓を開く。すでに開いていれば一覧を再読込して前面へ出す。</summary>
    public void ShowBallBoard(BallBoardViewModel vm)
    {
        // A second call reuses the open window: it swaps in the new view model and reloads it
        // instead of creating another board.
        if (_ballBoard != null)
        {
            _ballBoard.DataContext = vm;
            vm.ReloadCommand.Execute(null); // 既存ボールも最新の一覧に
            // Restores a minimized board so that activating it actually brings it into view.
            if (_ballBoard.WindowState == WindowState.Minimized) _ballBoard.WindowState = WindowState.Normal;
            _ballBoard.Activate();
            return;
        }
        var window = new BallBoardWindow { DataContext = vm, Owner = Owner };
        _ballBoard = window;
        // Clears the field only if it still points at this window, so a Closed event from an older
        // board cannot drop a newer one.
        window.Closed += (_, _) => { if (ReferenceEquals(_ballBoard, window)) _ballBoard = null; };
        window.Show();
    }

    public void ShowExcludedRules(ExcludedRulesViewModel vm)
    {
        var window = new ExcludedRulesWindow { DataContext = vm, Owner = Owner };
        window.Show();
    }

    public void ShowPreferences(PreferencesViewModel viewModel)
    {
        var window = new PreferencesWindow { DataContext = viewModel, Owner = Owner };
        window.ShowDialog();
    }

    public void ShowCompose(ComposeViewModel viewModel)
    {
        var window = new ComposeWindow { DataContext = viewModel, Owner = Owner };
        // The compose window closes when its view model raises Sent.
        viewModel.Sent += (_, _) => window.Close();
        window.Show();
    }

    public void ShowTemplateManager(TemplateManagerViewModel viewModel)
    {
        var window = new TemplateManagerWindow { DataContext = viewModel, Owner = Owner };
        window.Show();
    }

    public void ShowAbout()
    {
        // The view model is disposed after ShowDialog returns, which is only after the modal
        // window has closed.
        using var vm = new AboutViewModel(_launcher, _clipboard);
        new AboutWindow { DataContext = vm, Owner = Owner }.ShowDialog();
    }

    public void ShowHelp()
    {
        new HelpWindow { Owner = Owner }.Show();
    }

    public void ShowLicense()
    {
        // Without a license gate there is nothing to build the view model from, so the call does
        // nothing.
        if (_licenseGate is null)
        {
            return;
        }
        var window = new LicenseWindow
        {
            DataContext = new LicenseViewModel(_licenseGate, _launcher),
            Owner = Owner
        };
        window.ShowDialog();
    }

    public void ShowAccounts()
    {
        // A new list view model is built on each call, so the window shows the store's accounts as
        // they are when it opens.
        var listVm = new AccountsListViewModel(_accountStore, _protector, _oauth, _gmailOAuth);
        var window = new AccountSettingsWindow { DataContext = listVm, Owner = Owner };
        window.ShowDialog();
    }

    public void ShutDown()
    {
        // Does nothing when there is no application or main window.
        var window = Application.Current?.MainWindow;
        if (window is not null)
        {
            window.Close();
        }
    }
}
