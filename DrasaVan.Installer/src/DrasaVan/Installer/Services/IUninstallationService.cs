using DrasaVan.Installer.Models;

namespace DrasaVan.Installer.Services;

/// <summary>
/// Removes what the installation manifest records.
/// </summary>
public interface IUninstallationService
{
    /// <summary>
    /// The manifest left by the last install, or null when none exists.
    /// </summary>
    InstallationManifest? ReadManifest();

    /// <summary>
    /// Takes keepUserData, so callers pass the inverse of a remove flag.
    /// </summary>
    Task<UninstallationResult> UninstallAsync(
        bool keepUserData,
        IProgress<InstallationProgress> progress,
        CancellationToken cancellationToken);
}
