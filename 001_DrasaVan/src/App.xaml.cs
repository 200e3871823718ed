using System.IO;
using System.Windows;
using DrasaVan.Core.Abstractions;
using DrasaVan.Services;
using DrasaVan.ViewModels;
using Microsoft.Extensions.DependencyInjection;
using DrasaVan.Core.Cache;
using DrasaVan.Providers.Mail.Imap;

namespace DrasaVan;

/// <summary>
/// The composition root: the SQLite cache under the user's data folder, the account store, the
/// secret protector, the IMAP provider factory, the window and dialog services and the main
/// window's view model, then the main window.
/// </summary>
public partial class App : Application
{
    private ServiceProvider? _services;

    protected override async void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);
        AppLog.Initialize();
        Directory.CreateDirectory(Paths.Root);
        IMailCache cache = new SqliteMailCache(Paths.CacheDatabase);
        await cache.InitializeAsync();

        _services = new ServiceCollection()
            .AddSingleton(cache)
            .AddSingleton<IAccountStore>(new JsonAccountStore(Paths.AccountsFile))
            .AddSingleton<ISecretProtector>(new SecretProtector(Paths.SecretKeyFile))
            .AddSingleton<IMailProviderFactory, ImapMailProviderFactory>()
            .AddSingleton<IExternalLauncher, ExternalLauncher>()
            .AddSingleton<IClipboardService, ClipboardService>()
            .AddSingleton<IUserDialogService, UserDialogService>()
            .AddSingleton<IWindowService, WindowService>()
            .AddSingleton<MainWindowViewModel>()
            .BuildServiceProvider();

        MainWindow = new MainWindow { DataContext = _services.GetRequiredService<MainWindowViewModel>() };
        MainWindow.Show();
    }

    protected override async void OnExit(ExitEventArgs e)
    {
        if (_services is not null)
        {
            _services.GetRequiredService<MainWindowViewModel>().Dispose();
            await _services.DisposeAsync();
        }
        AppLog.Shutdown();
        base.OnExit(e);
    }
}
