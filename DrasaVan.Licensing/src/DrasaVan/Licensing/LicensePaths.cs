using System;
using System.IO;

namespace DrasaVan.Licensing;

/// <summary>
/// Resolves where the signed DrasaVan license and the trial counter live on disk.
/// </summary>
public static class LicensePaths
{
    public const string LicenseFileName = "license.dat";
    public const string TrialFileName = "trial.dat";

    private const string FolderName = "DrasaVan";

    /// <summary>Optional override of the root directory.</summary>
    public const string RootEnvVar = "DRASAVAN_LICENSE_ROOT";

    /// <summary>The directory holding <c>license.dat</c> and <c>trial.dat</c>.</summary>
    public static string ResolveRoot()
    {
        var overridden = Environment.GetEnvironmentVariable(RootEnvVar);
        // A blank or whitespace value counts as unset, so an empty variable falls back to the
        // default folder.
        if (!string.IsNullOrWhiteSpace(overridden)) return overridden;

        // %LOCALAPPDATA% on Windows, the per-user local data folder elsewhere.
        var local = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);
        // Only the path is built here; nothing checks that the directory exists or creates it.
        return Path.Combine(local, FolderName);
    }

    /// <summary>
    /// An explicit root skips the environment lookup, which lets callers pin both files to one
    /// directory.
    /// </summary>
    public static string LicenseFile(string? root = null) => Path.Combine(root ?? ResolveRoot(), LicenseFileName);

    public static string TrialFile(string? root = null) => Path.Combine(root ?? ResolveRoot(), TrialFileName);
}
