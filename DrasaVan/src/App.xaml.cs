/*
 * Starts and stops the desktop program. At startup it creates the data folder, initializes the
 * SQLite cache, registers the services as singletons in one container, and adds an update client
 * only when the settings name an update server. It then merges the current theme's colour
 * dictionary, resolves the main view model and shows the main window. On exit the container is
 * disposed before the log is shut down.
 */
using System.IO;
using System.Windows;
using DrasaVan.Core.Abstractions;
using DrasaVan.Services;
using DrasaVan.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using DrasaVan.Core.Cache;
using DrasaVan.Providers.Mail.Imap;
using DrasaVan.Providers.Mail.Gmail;
using DrasaVan.Licensing.Updates;

namespace DrasaVan;

/// <summary>
/// The composition root: the SQLite cache under the user's data folder, the account store, the
/// secret protector, the IMAP provider factory, the window and dialog services and the main
/// window's view model, then the main window.
/// </summary>
public partial class App : Application
{
    private ServiceProvider? _services;

    /// <summary>
    /// As async void, OnStartup returns to WPF at its first await, so the window appears only once
    /// the cache is ready, and an exception thrown after that await reaches the dispatcher rather
    /// than a caller.
    /// </summary>
    protected override async void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);
        AppLog.Initialize();
        // CreateDirectory does nothing when the folder already exists.
        Directory.CreateDirectory(Paths.Root);
        IMailCache cache = new SqliteMailCache(Paths.CacheDatabase);
        // The cache is initialized before it is registered, so every consumer receives a ready
        // instance.
        await cache.InitializeAsync();

        // A single AppSettingsStore instance backs the registered settings store, the theme
        // service and the language service.
        var settings = new AppSettingsStore();
        var services = new ServiceCollection()
            .AddSingleton(cache)
            .AddSingleton<IAccountStore>(new JsonAccountStore(Paths.AccountsFile))
            .AddSingleton<ISecretProtector>(new SecretProtector(Paths.SecretKeyFile))
            .AddSingleton<IOAuthTokenProvider>(sp => new MicrosoftOAuthTokenProvider(Paths.Root, sp.GetRequiredService<ISecretProtector>()))
            .AddSingleton<IGmailOAuthProvider, GmailOAuthProvider>()
            .AddSingleton<IMailProviderFactory, ImapMailProviderFactory>()
            .AddSingleton<IExternalLauncher, ExternalLauncher>()
            .AddSingleton<IClipboardService, ClipboardService>()
            .AddSingleton<IUserDialogService, UserDialogService>()
            .AddSingleton<IWindowService, WindowService>()
            .AddSingleton<IAppSettingsStore>(settings)
            .AddSingleton<IThemeService>(new ThemeService(settings))
            .AddSingleton<ILanguageService>(new LanguageService(settings))
            .AddSingleton<ITemplateStore>(new TemplateStore())
            .AddSingleton<IAddressHistory>(new AddressHistory())
            .AddSingleton<DrasaVan.License.ILicenseGate>(new DrasaVan.License.LicenseGate())
            .AddSingleton<MainWindowViewModel>();
        // The settings are loaded once here, and no UpdateClient is registered unless the feed URL
        // is absolute, so anything that needs one must treat it as optional.
        if (UpdateClient.FromFeedUrl(settings.Load().UpdateFeedUrl) is { } updates) services.AddSingleton(updates);
        _services = services.BuildServiceProvider();
        var theme = _services.GetRequiredService<IThemeService>();
        // The theme dictionary is added as a merged dictionary here and replaced at index 0 when
        // the theme changes.
        Resources.MergedDictionaries.Add(ThemeColours(theme.CurrentTheme));
        // This handler assumes the theme dictionary is still the first merged dictionary.
        theme.ThemeChanged += (_, _) => Resources.MergedDictionaries[0] = ThemeColours(theme.CurrentTheme);

        var viewModel = _services.GetRequiredService<MainWindowViewModel>();
        // The handler is attached before the window is shown.
        if (viewModel.UpdateNotice is { } notice) notice.ShutdownRequested += (_, _) => Shutdown();
        MainWindow = new MainWindow { DataContext = viewModel };
        MainWindow.Show();
    }

    /// <summary>
    /// The windows' colours (ThemeBackground, ThemeText, ThemeBorder) in src/Themes; ThreadGraphCell
    /// and AddressChipInput keep their own.
    /// </summary>
    private static ResourceDictionary ThemeColours(AppTheme theme) =>
        new() { Source = new Uri($"/DrasaVan;component/src/Themes/{theme}.xaml", UriKind.Relative) };

    protected override void OnExit(ExitEventArgs e)
    {
        // Disposes the main window's view model with the container.
        _services?.Dispose();
        // The log is closed after the container is disposed, so it stays open while the services
        // are torn down.
        AppLog.Shutdown();
        base.OnExit(e);
    }
}
