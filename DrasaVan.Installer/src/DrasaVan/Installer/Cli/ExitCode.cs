/*
 * Turns an installer outcome into a process exit code: the constants are the fixed codes, and From
 * maps a recorded ErrorKind onto them.
 */
using DrasaVan.Installer.Models;

namespace DrasaVan.Installer.Cli;

/// <summary>
/// The exit codes listed in the help text.
/// </summary>
internal static class ExitCode
{
    public const int Success = 0;
    public const int Unexpected = 1;
    public const int BadArguments = 2;
    public const int LicenseRejected = 3;
    public const int NotWritable = 4;
    public const int StillRunning = 5;
    public const int PackageUnreadable = 6;

    /// <summary>
    /// A null kind, or any kind not named below, gives Unexpected (1); both licence failures share
    /// LicenseRejected (3).
    /// </summary>
    public static int From(ErrorKind? kind) => kind switch
    {
        ErrorKind.InvalidLicenseSignature or ErrorKind.InvalidLicenseExpired => LicenseRejected,
        ErrorKind.InstallPathNotWritable => NotWritable,
        ErrorKind.FileInUse => StillRunning,
        ErrorKind.PackageExtractionFailed => PackageUnreadable,
        _ => Unexpected,
    };
}
