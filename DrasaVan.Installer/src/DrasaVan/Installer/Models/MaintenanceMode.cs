namespace DrasaVan.Installer.Models;

/// <summary>
/// What the wizard is doing when it starts.
/// </summary>
public enum MaintenanceMode
{
    /// <summary>
    /// Reinstalls over an existing install at the same version.
    /// </summary>
    Repair,

    /// <summary>An older install is recorded there; installing replaces it and keeps the configuration.</summary>
    Update,

    Uninstall,
}
