/*
 * Builds the dependency-injection container at startup and lets a manifest, read through the
 * uninstallation service, seed the shared installation context. It then applies the command-line
 * options on top, sets the UI language, navigates to the uninstall confirmation, maintenance or
 * language page, and shows the shell window bound to the shell view model.
 */
using Microsoft.Extensions.DependencyInjection;
using DrasaVan.Installer.Cli;
using DrasaVan.Installer.Composition;
using DrasaVan.Installer.Localization;
using DrasaVan.Installer.Models;
using DrasaVan.Installer.Services;
using DrasaVan.Installer.ViewModels;
using DrasaVan.Installer.ViewModels.Pages;
using DrasaVan.Installer.Views;
using System.Windows;

namespace DrasaVan.Installer;

public partial class App : Application
{
    /// <summary>
    /// Assigned only inside OnStartup; the null-forgiving initializer means any use before startup
    /// finds no provider.
    /// </summary>
    private ServiceProvider _services = null!;

    /// <summary>
    /// Option-Instanz vom Start-Einstieg; ist sie <see langword="null"/>, wird sie
    /// lazy über <see cref="InstallerOptions.Parse"/> aus den Startargumenten gebildet.
    /// </summary>
    internal InstallerOptions? StartupOptions { get; init; }

    protected override void OnStartup(StartupEventArgs e)
    {
        base.OnStartup(e);

        // A preset StartupOptions skips parsing, so e.Args are then ignored entirely.
        var options = StartupOptions ?? InstallerOptions.Parse(e.Args);

        var collection = new ServiceCollection();
        collection.AddInstallerServices();
        _services = collection.BuildServiceProvider();

        var navigation = _services.GetRequiredService<INavigationService>();

        var context = _services.GetRequiredService<InstallationContext>();

        // Restoring the manifest must come first, because the install-root override below replaces
        // what it restored and the language fallback reads the language it restored.
        var manifest = _services.GetRequiredService<IUninstallationService>().ReadManifest();
        if (manifest is not null)
        {
            context.RestoreFromManifest(manifest);
        }

        // An install root given on the command line wins over a manifest-restored install root.
        if (options.InstallRoot is not null)
        {
            context.InstallRoot = options.InstallRoot;
        }

        // Language resolution order: command-line override → manifest language → OS culture.
        LocalizationProvider.Instance.SetLanguage(
            options.Language ?? context.Language ?? SupportedLanguages.DetectFromOsCulture().Code);

        var shell = _services.GetRequiredService<InstallerShellViewModel>();
        shell.IsUninstall = options.Uninstall;
        // Uninstall wins over an existing manifest; a manifest alone leads to maintenance, and no
        // manifest means a fresh install that starts at language selection.
        if (options.Uninstall)
        {
            navigation.NavigateTo<UninstallConfirmationPageViewModel>();
        }
        else if (manifest is not null)
        {
            navigation.NavigateTo<MaintenancePageViewModel>();
        }
        else
        {
            navigation.NavigateTo<LanguagePageViewModel>();
        }

        var window = new InstallerShell { DataContext = shell };
        window.Show();
    }
}
