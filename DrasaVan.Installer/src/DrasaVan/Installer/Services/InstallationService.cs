/*
 * Installs the application from a zip package embedded in this assembly and reports progress at
 * fixed percentages. InstallAsync runs a strict sequence: close the running app, probe that the
 * install root is writable, extract into a staging folder beside bin\, swap that folder into
 * place, then write the licence or start a trial, write the manifest JSON, register the uninstall
 * entry and create the Start Menu shortcut. Expected failures return an InstallationResult
 * carrying an ErrorKind, while cancellation is rethrown to the caller. SwapDirectory and
 * RecoverInterruptedSwap share the ".new" staging and ".old" backup names, and together they keep
 * bin\ recoverable if a rename is interrupted.
 */
using System.IO;
using System.IO.Compression;
using System.Reflection;
using System.Text.Json;
using DrasaVan.Installer.Localization;
using DrasaVan.Installer.Models;
using DrasaVan.Platform;

namespace DrasaVan.Installer.Services;

/// <summary>Progress report emitted by the installation service.</summary>
public sealed record InstallationProgress(int Percent, string Message);

/// <summary>Outcome of an installation run.</summary>
public sealed record InstallationResult(
    bool Success,
    InstallationManifest? Manifest,
    ErrorKind? ErrorKind = null,
    string? ErrorMessage = null);

/// <summary>Performs the real installation.</summary>
public sealed class InstallationService : IInstallationService
{
    /// <summary>
    /// If no resource with this name is embedded, OpenPackageStream returns null, extraction fails
    /// with the no-package message and EmbeddedPackageSize reads 0.
    /// </summary>
    private const string PackageResourceName = "DrasaVan.Installer.Embedded.Packages.app.zip";
    /// <summary>
    /// This is the upper bound passed to TryCloseGracefully; the install is refused if the app is
    /// still running after it.
    /// </summary>
    private static readonly TimeSpan CloseTimeout = TimeSpan.FromSeconds(10);
    private static readonly JsonSerializerOptions JsonOpts = new() { WriteIndented = true };

    private readonly IPathService _paths;
    private readonly IArpService _arp;
    private readonly IShortcutService _shortcuts;
    private readonly ITrialService _trial;
    private readonly IRunningAppDetector _runningApp;

    public InstallationService(
        IPathService paths, IArpService arp, IShortcutService shortcuts,
        ITrialService trial, IRunningAppDetector runningApp)
    {
        _paths = paths;
        _arp = arp;
        _shortcuts = shortcuts;
        _trial = trial;
        _runningApp = runningApp;
    }

    public long EmbeddedPackageSize
    {
        get
        {
            using var stream = OpenPackageStream();
            // The stream is opened only to read its length, and it is disposed at once.
            return stream?.Length ?? 0;
        }
    }

    public async Task<InstallationResult> InstallAsync(
        InstallationContext context, IProgress<InstallationProgress> progress, CancellationToken cancellationToken)
    {
        try
        {
            // A null, empty or whitespace root falls back to the default install root.
            string installRoot = string.IsNullOrWhiteSpace(context.InstallRoot) ? _paths.DefaultInstallRoot : context.InstallRoot;

            // Fail before any side effects if the app still has the install root locked.
            progress.Report(new(5, Loc.S("Install_Step_Closing")));
            if (_runningApp.IsRunning(installRoot) && !_runningApp.TryCloseGracefully(installRoot, CloseTimeout))
                return new InstallationResult(false, null, ErrorKind.FileInUse, Loc.S("Error_Msg_StillRunning"));

            progress.Report(new(10, Loc.S("Install_Step_Preparing")));
            if (!TryEnsureWritable(installRoot, out var writeError))
                return new InstallationResult(false, null, ErrorKind.InstallPathNotWritable, writeError);

            // The extracted tree is assembled next to the live bin\ and only the
            // final directory move touches the running app — see SwapDirectory.
            string binRoot = _paths.BinRoot(installRoot);
            // For example, a bin root of ...\bin gives a staging folder of ...\bin.new, and
            // SwapDirectory uses ...\bin.old as its backup.
            string staging = binRoot + ".new";
            // Running recovery before extraction restores bin\ from bin.old if an earlier run
            // stopped between the two renames.
            RecoverInterruptedSwap(binRoot);

            progress.Report(new(25, Loc.S("Install_Step_Extracting")));
            try
            {
                // A leftover staging folder from an earlier run is removed so that extraction
                // starts from an empty directory.
                TryDeleteDirectory(staging);
                if (!TryExtractPackage(staging, out var extractError))
                    return new InstallationResult(false, null, ErrorKind.PackageExtractionFailed, extractError);

                // This is the last cancellation check before the live tree is replaced; once the
                // swap starts, the renames run to completion.
                cancellationToken.ThrowIfCancellationRequested();

                progress.Report(new(60, Loc.S("Install_Step_Installing")));
                // The token only stops the task from starting; it does not interrupt the directory
                // moves already under way.
                await Task.Run(() => SwapDirectory(staging, binRoot), cancellationToken);
            }
            catch (Exception ex) when (ex is not OperationCanceledException)
            {
                TryDeleteDirectory(staging);
                return new InstallationResult(false, null, ErrorKind.PackageExtractionFailed, ex.Message);
            }

            progress.Report(new(75, Loc.S("Install_Step_License")));
            // A non-trial install with a non-blank token writes the trimmed token, and a trial
            // install starts or resumes the trial. A non-trial install without a token writes no
            // licence at all.
            if (!context.IsTrial && !string.IsNullOrWhiteSpace(context.RawLicenseToken))
            {
                Directory.CreateDirectory(Path.GetDirectoryName(_paths.LicenseFilePath)!);
                await WriteAtomicAsync(_paths.LicenseFilePath, context.RawLicenseToken.Trim(), cancellationToken);
            }
            else if (context.IsTrial)
            {
                var info = _trial.StartOrResume();
                // The trial values are copied into the shared context so that the manifest below
                // picks them up.
                context.TrialStartedAtUtc = info.StartedAtUtc;
                context.TrialExpiresAtUtc = info.ExpiresAtUtc;
                context.MachineHash = info.MachineHash;
            }

            progress.Report(new(85, Loc.S("Install_Step_Manifest")));
            var manifest = new InstallationManifest(
                Version: InstallerVersion.Current,
                InstalledAtUtc: DateTime.UtcNow,
                InstallRoot: installRoot,
                MachineHash: context.MachineHash ?? MachineFingerprint.Compute(),
                IsTrial: context.IsTrial,
                TrialStartedAtUtc: context.TrialStartedAtUtc,
                TrialExpiresAtUtc: context.TrialExpiresAtUtc,
                Language: context.Language ?? LocalizationProvider.Instance.CurrentLanguage.Code);

            Directory.CreateDirectory(_paths.ConfigRoot(installRoot));
            await File.WriteAllTextAsync(
                _paths.InstallationManifestPath(installRoot),
                JsonSerializer.Serialize(manifest, JsonOpts),
                cancellationToken);

            progress.Report(new(92, Loc.S("Install_Step_Arp")));
            // The uninstaller is copied out of the replaceable bin\ tree so the
            // ARP UninstallString keeps pointing at an existing file.
            string? uninstallerPath = CopySelfToInstallTree(installRoot);
            // If copying the uninstaller failed, the ARP entry points at the application
            // executable instead.
            _arp.Register(manifest, uninstallerPath ?? _paths.AppExePath(installRoot));

            // The shortcut targets the app executable inside the swapped-in tree.
            _shortcuts.CreateStartMenuShortcut(_paths.AppExePath(installRoot));

            progress.Report(new(100, Loc.S("Step_Done")));
            return new InstallationResult(true, manifest);
        }
        catch (OperationCanceledException)
        {
            // The exception is rethrown so the caller sees a cancellation rather than a failure
            // result.
            throw;
        }
        catch (Exception ex)
        {
            // The exception type name is prefixed to the message, as in "IOException: ...".
            return new InstallationResult(false, null, ErrorKind.Unexpected, $"{ex.GetType().Name}: {ex.Message}");
        }
    }

    private static async Task WriteAtomicAsync(string path, string content, CancellationToken ct)
    {
        // Content first goes to a sibling .tmp file, so the target is replaced only after the
        // write completes. File.Replace with a null backup path keeps no copy of the old file.
        string temp = path + ".tmp";
        await File.WriteAllTextAsync(temp, content, ct);
        if (File.Exists(path))
            File.Replace(temp, path, null);
        else
            File.Move(temp, path);
    }

    private static Stream? OpenPackageStream()
        => typeof(InstallationService).Assembly.GetManifestResourceStream(PackageResourceName);

    private bool TryExtractPackage(string destination, out string? error)
    {
        using var stream = OpenPackageStream();
        if (stream is null)
        {
            error = Loc.S("Error_Msg_NoPackage");
            return false;
        }

        try
        {
            Directory.CreateDirectory(destination);
            // The extraction surface is this one embedded package (the directory
            // is deleted first), not an arbitrary archive.
            using var zip = new ZipArchive(stream, ZipArchiveMode.Read);
            // Existing files are overwritten, although the caller already empties the destination
            // first.
            zip.ExtractToDirectory(destination, overwriteFiles: true);
            error = null;
            return true;
        }
        catch (Exception ex)
        {
            error = Loc.F("Error_Msg_ExtractFailed", ex.Message);
            return false;
        }
    }

    /// <summary>
    /// Moves the fully extracted tree over <see cref="IPathService.BinRoot"/> in
    /// two renames: the live tree out of the way, then staging in. On a failure
    /// of the second rename the old tree is moved back; any leftovers are
    /// recovered on the next run by <see cref="RecoverInterruptedSwap"/>.
    /// </summary>
    private static void SwapDirectory(string staging, string target)
    {
        string backup = target + ".old";
        // Any stale backup is cleared first, because Directory.Move fails when its destination
        // already exists.
        TryDeleteDirectory(backup);
        bool hadLive = Directory.Exists(target);
        if (hadLive)
            Directory.Move(target, backup);

        try
        {
            Directory.Move(staging, target);
        }
        catch
        {
            // The old tree is moved back only if the failed move left no target. The rethrow then
            // lets InstallAsync delete staging and report the failure.
            if (hadLive && !Directory.Exists(target))
                Directory.Move(backup, target);
            throw;
        }
    }

    /// <summary>Completes or discards a swap interrupted mid-rename.</summary>
    private static void RecoverInterruptedSwap(string target)
    {
        string backup = target + ".old";
        try
        {
            // Recovery acts only when bin\ is missing and bin.old exists, which is the state left
            // between the two renames. If both exist, bin.old stays until SwapDirectory deletes
            // it.
            if (Directory.Exists(target) || !Directory.Exists(backup))
                return;

            Directory.Move(backup, target);
        }
        catch
        {
            // best-effort
        }
    }

    /// <summary>
    /// Pre-flight write check: creates the root if needed and probes a real write
    /// with a create-and-delete probe file.
    /// </summary>
    private static bool TryEnsureWritable(string installRoot, out string? error)
    {
        try
        {
            Directory.CreateDirectory(installRoot);
            // A random GUID in "N" format keeps the probe name from colliding with existing files.
            string probe = Path.Combine(installRoot, $".write-probe-{Guid.NewGuid():N}");
            File.WriteAllText(probe, string.Empty);
            File.Delete(probe);
            error = null;
            return true;
        }
        catch (Exception ex)
        {
            error = Loc.F("Error_Msg_CannotWrite", installRoot, ex.Message);
            return false;
        }
    }

    /// <summary>
    /// Copies the running uninstaller (and its sibling files, except .pdb) into
    /// <c>uninstall\</c> under the install root, returning the copied exe path,
    /// or null on failure.
    /// </summary>
    private string? CopySelfToInstallTree(string installRoot)
    {
        try
        {
            // ProcessPath is preferred, and the entry assembly location is used when it is null.
            string? current = Environment.ProcessPath ?? Assembly.GetEntryAssembly()?.Location;
            if (string.IsNullOrEmpty(current) || !File.Exists(current))
                return null;

            string uninstallDir = Path.Combine(installRoot, "uninstall");
            string destination = Path.Combine(uninstallDir, Path.GetFileName(current));

            // Already running from the destination — nothing to copy or repoint.
            if (string.Equals(current, destination, StringComparison.OrdinalIgnoreCase))
                return destination;

            Directory.CreateDirectory(uninstallDir);
            string? sourceDir = Path.GetDirectoryName(current)!;
            // Only the top-level files of the running folder are copied, not its subdirectories,
            // and earlier copies are overwritten.
            foreach (string source in Directory.EnumerateFiles(sourceDir))
            {
                if (string.Equals(Path.GetExtension(source), ".pdb", StringComparison.OrdinalIgnoreCase))
                    continue;
                File.Copy(source, Path.Combine(uninstallDir, Path.GetFileName(source)), overwrite: true);
            }
            return destination;
        }
        catch
        {
            // Any failure yields null, and the caller then falls back to the app executable.
            return null;
        }
    }

    /// <summary>
    /// Failures are ignored, so a locked folder is simply left in place.
    /// </summary>
    private static void TryDeleteDirectory(string path)
    {
        try
        {
            if (Directory.Exists(path))
                Directory.Delete(path, recursive: true);
        }
        catch
        {
            // best-effort
        }
    }
}
