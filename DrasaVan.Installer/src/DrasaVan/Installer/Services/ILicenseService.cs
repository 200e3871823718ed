using DrasaVan.Installer.Models;

namespace DrasaVan.Installer.Services;

/// <summary>
/// Validates a license token without knowing where it came from.
/// </summary>
public interface ILicenseService
{
    /// <summary>
    /// Whether a public key is embedded at all.
    /// </summary>
    bool PublicKeyEmbedded { get; }

    /// <summary>Checks a license token.</summary>
    LicenseValidationResult Validate(string licenseToken);

    /// <summary>
    /// The raw copy already installed on this machine, if one exists.
    /// </summary>
    string? ReadInstalledToken();
}
