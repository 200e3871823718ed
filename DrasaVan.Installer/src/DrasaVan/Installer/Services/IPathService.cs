namespace DrasaVan.Installer.Services;

/// <summary>
/// Centralises every well-known path the installer touches.
/// </summary>
public interface IPathService
{
    /// <summary>The root holding installer-owned data.</summary>
    string DataRoot { get; }

    /// <summary>The root holding license artifacts.</summary>
    string LicenseRoot { get; }

    /// <summary>The absolute default install directory.</summary>
    string DefaultInstallRoot { get; }

    /// <summary>Location of the raw license copy.</summary>
    string LicenseFilePath { get; }

    /// <summary>Location of the trial bookkeeping file.</summary>
    string TrialFilePath { get; }

    /// <summary>
    /// These take the install root, so each answer depends on the chosen folder rather than the
    /// default one.
    /// </summary>
    string BinRoot(string installRoot);

    string ConfigRoot(string installRoot);

    /// <summary>
    /// The manifest is kept under the install root, so moving the root moves the record of the
    /// install.
    /// </summary>
    string InstallationManifestPath(string installRoot);

    /// <summary>
    /// The silent runner's relaunch builds this path itself instead of calling this method.
    /// </summary>
    string AppExePath(string installRoot);
}
