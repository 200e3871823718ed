using DrasaVan.Installer.Models;

namespace DrasaVan.Installer.Services;

/// <summary>
/// Owns the filesystem side of an install.
/// </summary>
public interface IInstallationService
{
    /// <summary>
    /// Size of the embedded package. Zero when this build carries none.
    /// </summary>
    long EmbeddedPackageSize { get; }

    /// <summary>
    /// Reports failure through the result rather than by throwing; the silent runner reads Success,
    /// ErrorKind and ErrorMessage.
    /// </summary>
    Task<InstallationResult> InstallAsync(
        InstallationContext context,
        IProgress<InstallationProgress> progress,
        CancellationToken cancellationToken);
}
