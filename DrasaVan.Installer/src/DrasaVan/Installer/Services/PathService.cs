/*
 * Builds the installer's per-user locations from LocalAppData and a given install root. Nothing is
 * cached, because each property is recomputed on every read. Paths under an install root nest
 * through BinRoot and ConfigRoot, so changing one of those moves the manifest or the executable
 * with it.
 */
using System.IO;
using DrasaVan.Licensing;

namespace DrasaVan.Installer.Services;

/// <summary>
/// Per-user paths: the app under <c>%LocalAppData%\Programs\DrasaVan</c>, its data under
/// <c>%LocalAppData%\DrasaVan</c>, the licence files where <see cref="LicensePaths"/> puts them.
/// </summary>
public sealed class PathService : IPathService
{
    private const string ProductFolder = "DrasaVan";

    private static string LocalAppData => Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData);

    public string DataRoot => Path.Combine(LocalAppData, ProductFolder);

    /// <summary>
    /// LicensePaths decides the licence root, and the licence and trial file paths are derived from
    /// it each time they are read.
    /// </summary>
    public string LicenseRoot => LicensePaths.ResolveRoot();

    public string DefaultInstallRoot => Path.Combine(LocalAppData, "Programs", ProductFolder);

    public string LicenseFilePath => LicensePaths.LicenseFile(LicenseRoot);

    public string TrialFilePath => LicensePaths.TrialFile(LicenseRoot);

    public string BinRoot(string installRoot) => Path.Combine(installRoot, "bin");

    public string ConfigRoot(string installRoot) => Path.Combine(installRoot, "config");

    /// <summary>
    /// For a root of C:\Apps\DrasaVan this gives C:\Apps\DrasaVan\config\installation.json.
    /// </summary>
    public string InstallationManifestPath(string installRoot) => Path.Combine(ConfigRoot(installRoot), "installation.json");

    public string AppExePath(string installRoot) => Path.Combine(BinRoot(installRoot), "DrasaVan.exe");
}
