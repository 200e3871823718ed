using DrasaVan.Installer.Models;

namespace DrasaVan.Installer.Services;

/// <summary>
/// Writes and removes the Add/Remove Programs entry.
/// </summary>
public interface IArpService
{
    /// <summary>
    /// Takes the uninstaller path so the entry can launch removal.
    /// </summary>
    void Register(InstallationManifest manifest, string uninstallerExePath);

    void Unregister();
}
