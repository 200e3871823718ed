/*
 * Runs the installer's InstallationService and UninstallationService against a temp data folder
 * and a temp licence root, using the embedded app.zip package. WindowsDoubles stands in for the
 * Add/Remove Programs, shortcut and running-app services and records what they are asked to do, so
 * the tests can check those calls. xUnit builds a new instance for each test, so every test starts
 * with fresh temp folders.
 */
using DrasaVan.Tests.Imap;
using System.IO.Compression;
using System.Text.Json;
using DrasaVan.Installer.Cli;
using DrasaVan.Installer.Models;
using DrasaVan.Installer.Services;
using DrasaVan.Licensing;
using DrasaVan.Licensing.Updates;

namespace DrasaVan.Tests.Installer;

/// <summary>
/// Install, repair, uninstall and update with the embedded client package, through the real services;
/// only the Windows-only ones (Add/Remove Programs entry, shortcuts, running-app check) are doubles.
/// </summary>
[Collection(MailServerCollection.Name)]
public sealed class InstallCycleTests : IDisposable
{
    /// <summary>
    /// _env is built first. It points XDG_DATA_HOME at its own temp dir and clears the licence root
    /// variable, saving the value it had.
    /// </summary>
    private readonly InstallerTestEnvironment _env = new();
    private readonly TempDir _licenceRoot = new();
    /// <summary>
    /// This is read after _env has cleared the variable, so it is null. The value from before the
    /// test is put back by _env.Dispose.
    /// </summary>
    private readonly string? _previousRoot = Environment.GetEnvironmentVariable(LicensePaths.RootEnvVar);
    private readonly WindowsDoubles _windows = new();
    private readonly PathService _paths = new();

    public InstallCycleTests() => Environment.SetEnvironmentVariable(LicensePaths.RootEnvVar, _licenceRoot.Path);

    public void Dispose()
    {
        // Order matters here. The variable is first reset to null; then _env.Dispose, run last,
        // restores what it saved and removes the folder that holds Root.
        Environment.SetEnvironmentVariable(LicensePaths.RootEnvVar, _previousRoot);
        _licenceRoot.Dispose();
        _env.Dispose();
    }

    private string Root => _env.Dir.File("app");

    /// <summary>
    /// One WindowsDoubles instance fills all three Windows-only slots, so every recorded call lands
    /// in one place.
    /// </summary>
    private Task<InstallationResult> InstallAsync(InstallationContext context)
        => new InstallationService(_paths, _windows, _windows, new TrialService(_paths), _windows)
            .InstallAsync(context, new Progress<InstallationProgress>(), CancellationToken.None);

    private UninstallationService Uninstaller(InstallationContext context) => new(_paths, _windows, _windows, _windows, context);

    private InstallationManifest ReadManifest(string root)
        => JsonSerializer.Deserialize<InstallationManifest>(File.ReadAllText(_paths.InstallationManifestPath(root)))!;

    [Fact]
    public async Task A_trial_install_puts_the_client_in_bin_and_writes_the_manifest_and_trial_dat()
    {
        InstallationResult result = await InstallAsync(new InstallationContext { InstallRoot = Root, IsTrial = true });

        Assert.True(result.Success, result.ErrorMessage);
        using (var package = new ZipArchive(typeof(InstallationService).Assembly
                   .GetManifestResourceStream("DrasaVan.Installer.Embedded.Packages.app.zip")!))
        {
            Assert.Contains(package.Entries, e => e.FullName == "DrasaVan.exe");
            // Directory entries in a zip have an empty Name, so only file entries are checked.
            // Each must exist under bin at its relative path, and the entry's name is the failure
            // message.
            Assert.All(package.Entries.Where(e => e.Name != ""),
                e => Assert.True(File.Exists(Path.Combine(_paths.BinRoot(Root), e.FullName)), e.FullName));
        }

        InstallationManifest manifest = ReadManifest(Root);
        // The manifest's trial dates must be the ones the trial service wrote to the trial file in
        // the licence root.
        var trial = JsonSerializer.Deserialize<TrialInfo>(File.ReadAllText(LicensePaths.TrialFile()))!;
        Assert.Equal(result.Manifest, manifest);
        Assert.Equal((Root, true, trial.StartedAtUtc, trial.ExpiresAtUtc),
            (manifest.InstallRoot, manifest.IsTrial, manifest.TrialStartedAtUtc, manifest.TrialExpiresAtUtc));
        // A trial install writes no licence file.
        Assert.False(File.Exists(LicensePaths.LicenseFile()));
        Assert.Equal(manifest, _windows.Registered);
        Assert.Equal(_paths.AppExePath(Root), _windows.Shortcut);
    }

    [Fact]
    public async Task A_second_install_repairs_the_client_and_keeps_the_trials_start()
    {
        await InstallAsync(new InstallationContext { InstallRoot = Root, IsTrial = true });
        InstallationManifest first = ReadManifest(Root);
        File.Delete(_paths.AppExePath(Root));

        // As the maintenance page and the silent runner do: the recorded install is taken over.
        var context = new InstallationContext { InstallRoot = Root };
        // The manifest written by the first install is read back and restored onto a context that
        // has only the install root set. The result must then carry the first trial's dates again.
        context.RestoreFromManifest(Uninstaller(context).ReadManifest()!);
        InstallationResult result = await InstallAsync(context);

        Assert.True(result.Success, result.ErrorMessage);
        Assert.True(File.Exists(_paths.AppExePath(Root)));
        Assert.Equal((true, first.TrialStartedAtUtc, first.TrialExpiresAtUtc),
            (result.Manifest!.IsTrial, result.Manifest.TrialStartedAtUtc, result.Manifest.TrialExpiresAtUtc));
    }

    [Fact]
    public async Task Uninstall_removes_the_install_and_keeps_user_data_unless_told_to_remove_it()
    {
        string userData = Path.Combine(_paths.DataRoot, "mail.db");
        // The loop runs twice in one test. The first uninstall removes Root, so the second pass
        // installs from scratch. The user data file lives under DataRoot, outside Root.
        foreach (bool keepUserData in new[] { true, false })
        {
            var context = new InstallationContext { InstallRoot = Root, IsTrial = true };
            Assert.True((await InstallAsync(context)).Success);
            Directory.CreateDirectory(_paths.DataRoot);
            File.WriteAllText(userData, "mail");

            UninstallationResult result = await Uninstaller(context)
                .UninstallAsync(keepUserData, new Progress<InstallationProgress>(), CancellationToken.None);

            Assert.True(result.Success, result.ErrorMessage);
            Assert.Empty(result.LeftBehind!);
            Assert.False(Directory.Exists(Root));
            Assert.Equal(keepUserData, File.Exists(userData));
            Assert.Null(Uninstaller(context).ReadManifest());
        }
        // One unregister and one shortcut removal happen for each of the two uninstalls.
        Assert.Equal((2, 2), (_windows.Unregistered, _windows.ShortcutsRemoved));
    }

    private sealed class WindowsDoubles : IArpService, IShortcutService, IRunningAppDetector
    {
        public InstallationManifest? Registered;
        public string? Shortcut;
        public int Unregistered, ShortcutsRemoved;

        public void Register(InstallationManifest manifest, string uninstallerExePath) => Registered = manifest;
        public void Unregister() => Unregistered++;
        public void CreateStartMenuShortcut(string targetExePath) => Shortcut = targetExePath;
        public void CreateDesktopShortcut(string targetExePath) { }
        public void RemoveAll() => ShortcutsRemoved++;
        /// <summary>
        /// No client is ever reported as running, and any close attempt reports success.
        /// </summary>
        public bool IsRunning(string installRoot) => false;
        public bool TryCloseGracefully(string installRoot, TimeSpan timeout) => true;
    }
}
