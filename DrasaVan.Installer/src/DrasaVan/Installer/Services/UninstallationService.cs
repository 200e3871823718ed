using System.IO;
using System.Text.Json;
using DrasaVan.Installer.Localization;
using DrasaVan.Installer.Models;

namespace DrasaVan.Installer.Services;

/// <summary>Outcome of an uninstall run; LeftBehind lists the folders that could not be removed.</summary>
public sealed record UninstallationResult(
    bool Success,
    IReadOnlyList<string>? LeftBehind = null,
    string? ErrorMessage = null);

/// <summary>
/// Removes the install the manifest records: the program folders under its root, the shortcuts,
/// the Add/Remove Programs entry and, unless kept, the user data.
/// </summary>
public sealed class UninstallationService : IUninstallationService
{
    private static readonly TimeSpan CloseTimeout = TimeSpan.FromSeconds(10);

    private readonly IPathService _paths;
    private readonly IArpService _arp;
    private readonly IShortcutService _shortcuts;
    private readonly IRunningAppDetector _runningApp;
    private readonly InstallationContext _context;

    public UninstallationService(
        IPathService paths, IArpService arp, IShortcutService shortcuts,
        IRunningAppDetector runningApp, InstallationContext context)
    {
        _paths = paths;
        _arp = arp;
        _shortcuts = shortcuts;
        _runningApp = runningApp;
        _context = context;
    }

    public InstallationManifest? ReadManifest()
    {
        foreach (string root in CandidateRoots())
        {
            try
            {
                string path = _paths.InstallationManifestPath(root);
                if (File.Exists(path))
                    return JsonSerializer.Deserialize<InstallationManifest>(File.ReadAllText(path));
            }
            catch
            {
                // An unreadable manifest counts as none.
            }
        }

        return null;
    }

    public async Task<UninstallationResult> UninstallAsync(
        bool keepUserData, IProgress<InstallationProgress> progress, CancellationToken cancellationToken)
    {
        InstallationManifest? manifest = ReadManifest();
        if (manifest is null)
            return new UninstallationResult(false, null, Loc.S("Uninstall_NotInstalled"));

        string installRoot = manifest.InstallRoot;
        progress.Report(new(5, Loc.S("Install_Step_Closing")));
        if (_runningApp.IsRunning(installRoot) && !_runningApp.TryCloseGracefully(installRoot, CloseTimeout))
            return new UninstallationResult(false, null, Loc.S("Error_Msg_StillRunning"));

        List<string> leftBehind = [];
        progress.Report(new(30, Loc.S("Uninstall_Step_Files")));
        _shortcuts.RemoveAll();
        string binRoot = _paths.BinRoot(installRoot);
        // Only the folders the installer made are removed; the root goes only when nothing else
        // is in it. The uninstaller's own folder stays behind while it runs from there.
        string[] folders = [binRoot, binRoot + ".old", binRoot + ".new", _paths.ConfigRoot(installRoot), Path.Combine(installRoot, "uninstall")];
        await Task.Run(() =>
        {
            foreach (string folder in folders)
                TryDeleteDirectory(folder, leftBehind);
        }, cancellationToken);

        progress.Report(new(70, Loc.S("Uninstall_Step_Arp")));
        _arp.Unregister();

        if (!keepUserData)
        {
            progress.Report(new(85, Loc.S("Uninstall_Step_Data")));
            await Task.Run(() => TryDeleteDirectory(_paths.DataRoot, leftBehind), cancellationToken);
        }

        try
        {
            if (Directory.Exists(installRoot) && !Directory.EnumerateFileSystemEntries(installRoot).Any())
                Directory.Delete(installRoot);
        }
        catch
        {
            // best-effort
        }

        progress.Report(new(100, Loc.S("Step_Done")));
        return new UninstallationResult(true, leftBehind);
    }

    /// <summary>
    /// Run from its Add/Remove Programs entry, the uninstaller sits in <c>&lt;root&gt;\uninstall</c>;
    /// otherwise the chosen or the default root is looked at.
    /// </summary>
    private IEnumerable<string> CandidateRoots()
    {
        string own = AppContext.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar);
        if (string.Equals(Path.GetFileName(own), "uninstall", StringComparison.OrdinalIgnoreCase))
            yield return Path.GetDirectoryName(own)!;
        if (!string.IsNullOrWhiteSpace(_context.InstallRoot))
            yield return _context.InstallRoot;
        yield return _paths.DefaultInstallRoot;
    }

    private static void TryDeleteDirectory(string path, List<string> leftBehind)
    {
        try
        {
            if (Directory.Exists(path))
                Directory.Delete(path, recursive: true);
        }
        catch
        {
            leftBehind.Add(path);
        }
    }
}
