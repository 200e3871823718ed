using DrasaVan.Licensing;

namespace DrasaVan.Installer.Models;

/// <summary>
/// What the wizard pages and the silent runner gather for one run; a single instance is shared
/// (a singleton in the container).
/// </summary>
public sealed class InstallationContext
{
    /// <summary>Empty until chosen; blank means the default install root.</summary>
    public string InstallRoot { get; set; } = string.Empty;

    public string? Language { get; set; }

    public bool IsTrial { get; set; }

    public string? RawLicenseToken { get; set; }

    public LicensePayload? LicensePayload { get; set; }

    public DateTime? TrialStartedAtUtc { get; set; }

    public DateTime? TrialExpiresAtUtc { get; set; }

    public string? MachineHash { get; set; }

    /// <summary>The manifest of the install found at startup, or null for a fresh install.</summary>
    public InstallationManifest? ExistingManifest { get; private set; }

    public MaintenanceMode? MaintenanceMode { get; set; }

    public bool RemoveUserDataOnUninstall { get; set; }

    public IReadOnlyList<string> UninstallLeftBehind { get; set; } = [];

    public ErrorKind? LastErrorKind { get; set; }

    public string? LastErrorMessage { get; set; }

    /// <summary>
    /// Takes over what the previous install recorded, so a repair or update lands in the same
    /// folder, language and trial.
    /// </summary>
    public void RestoreFromManifest(InstallationManifest manifest)
    {
        ExistingManifest = manifest;
        InstallRoot = manifest.InstallRoot;
        Language = manifest.Language;
        IsTrial = manifest.IsTrial;
        TrialStartedAtUtc = manifest.TrialStartedAtUtc;
        TrialExpiresAtUtc = manifest.TrialExpiresAtUtc;
        MachineHash = manifest.MachineHash;
    }
}
