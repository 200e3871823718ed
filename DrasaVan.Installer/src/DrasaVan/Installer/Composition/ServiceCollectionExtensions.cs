/*
 * Registers the installer's state, services and view models on a dependency injection container,
 * then returns the same collection so calls can be chained. InstallationContext, every service,
 * the shell view model and navigation are singletons, so each resolve from one provider shares one
 * instance and whatever state it holds.
 */
using Microsoft.Extensions.DependencyInjection;
using DrasaVan.Installer.Models;
using DrasaVan.Installer.Services;
using DrasaVan.Installer.ViewModels;
using DrasaVan.Installer.ViewModels.Pages;

namespace DrasaVan.Installer.Composition;

public static class ServiceCollectionExtensions
{
    public static IServiceCollection AddInstallerServices(this IServiceCollection services)
    {
        // State
        services.AddSingleton<InstallationContext>();

        // Services
        services.AddSingleton<IPathService, PathService>();
        services.AddSingleton<ILicenseService, LicenseService>();
        services.AddSingleton<ITrialService, TrialService>();
        services.AddSingleton<IArpService, ArpService>();
        services.AddSingleton<IShortcutService, ShortcutService>();
        services.AddSingleton<IRunningAppDetector, RunningAppDetector>();
        services.AddSingleton<IInstallationService, InstallationService>();
        services.AddSingleton<IUninstallationService, UninstallationService>();

        // ViewModels
        services.AddSingleton<InstallerShellViewModel>();
        // Registered as a singleton, so every consumer resolving INavigationService gets the same
        // instance.
        services.AddSingleton<INavigationService, NavigationService>();

        // Each page view model is transient, so every resolve makes a new instance; anything a
        // page must keep across resolves has to live in a singleton such as InstallationContext.
        services.AddTransient<LanguagePageViewModel>();
        services.AddTransient<MaintenancePageViewModel>();
        services.AddTransient<WelcomePageViewModel>();
        services.AddTransient<LicenseKeyPageViewModel>();
        services.AddTransient<InstallPathPageViewModel>();
        services.AddTransient<InstallProgressPageViewModel>();
        services.AddTransient<DonePageViewModel>();
        services.AddTransient<ErrorPageViewModel>();
        services.AddTransient<UninstallConfirmationPageViewModel>();
        services.AddTransient<UninstallProgressPageViewModel>();
        services.AddTransient<UninstallDonePageViewModel>();

        return services;
    }
}
