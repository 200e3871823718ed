using System.IO;
using DrasaVan.Installer.Models;

namespace DrasaVan.Installer.Services;

/// <summary>
/// No public key is embedded in this build, so no signature can be verified and every token is
/// refused as badly signed.
/// </summary>
public sealed class LicenseService : ILicenseService
{
    private readonly IPathService _paths;

    public LicenseService(IPathService paths) => _paths = paths;

    public bool PublicKeyEmbedded => false;

    public LicenseValidationResult Validate(string licenseToken)
        => new(false, null, ErrorKind.InvalidLicenseSignature, "License_Error_Signature");

    public string? ReadInstalledToken()
    {
        try
        {
            string path = _paths.LicenseFilePath;
            if (!File.Exists(path))
                return null;
            string token = File.ReadAllText(path).Trim();
            return token.Length == 0 ? null : token;
        }
        catch
        {
            return null;
        }
    }
}
