namespace DrasaVan.Installer.Models;

/// <summary>
/// The kinds of failure the installer distinguishes.
/// </summary>
public enum ErrorKind
{
    /// <summary>
    /// Exit codes are derived from these kinds through ExitCode.From.
    /// </summary>
    InvalidLicenseSignature,
    InvalidLicenseExpired,
    InstallPathNotWritable,
    FileInUse,
    PackageExtractionFailed,
    Unexpected,
}
