using System.Diagnostics;
using System.IO;
using Microsoft.Extensions.DependencyInjection;
using DrasaVan.Installer.Composition;
using DrasaVan.Installer.Localization;
using DrasaVan.Installer.Models;
using DrasaVan.Installer.Services;
using DrasaVan.Licensing.Updates;

namespace DrasaVan.Installer.Cli;

/// <summary>
/// Console twin of <see cref="ViewModels.InstallerShellViewModel"/>: install, update or uninstall with no window. Built
/// to run unattended, so every unrecoverable condition ends in a non-zero exit code rather
/// than a dialog nobody can see.
/// </summary>
internal static class SilentRunner
{
    /// <summary>
    /// Bounds how long an install waits for the caller to exit; after this it proceeds regardless.
    /// </summary>
    private static readonly TimeSpan WaitForExitTimeout = TimeSpan.FromSeconds(30);

    public static async Task<int> RunAsync(InstallerOptions options)
    {
        ServiceProvider services = new ServiceCollection().AddInstallerServices().BuildServiceProvider();

        // Stay in the install's own language when the updater did not say otherwise — the same rule the GUI
        // follows, so a silent update of a Simplified Chinese build does not quietly come back in English.
        string? language = options.Language ?? ResolveRecordedLanguage(services);
        // Falls back to the OS culture only when neither the command line nor a recorded install
        // names a language.
        LocalizationProvider.Instance.SetLanguage(language ?? SupportedLanguages.DetectFromOsCulture().Code);

        // Waiting first lets the calling application release its files before anything is
        // replaced.
        if (options.WaitForProcessId is { } processId)
            await WaitForExitAsync(processId);

        IProgress<InstallationProgress> progress = new Progress<InstallationProgress>(
            p => ConsoleOutput.Write($"{p.Percent,3}%  {p.Message}"));

        return options.Uninstall
            ? await UninstallAsync(services, options, progress)
            : await InstallAsync(services, options, progress);
    }

    /// <summary>
    /// Records the outcome for the updating application to report. Only meaningful under
    /// <c>--update</c>; a user who double-clicks the installer gets the same install with no marker left.
    /// </summary>
    public static void WriteUpdateResult(InstallerOptions options, int exitCode, UpdateStep step,
        string? fromVersion = null, string? toVersion = null)
    {
        if (!options.Update)
            return;

        // Without an explicit target version, the outcome is recorded against this installer's own
        // version.
        UpdateResult result = new(options.CorrelationId, fromVersion, toVersion ?? InstallerVersion.Current,
                                  exitCode, step, DateTime.UtcNow, InstallerLog.Path);
        result.TryWrite();
    }

    private static async Task WaitForExitAsync(int processId)
    {
        // Every failure here is swallowed so that waiting can never by itself stop the install.
        try
        {
            using Process process = Process.GetProcessById(processId);
            ConsoleOutput.Write($"Waiting for process {processId} to exit…");
            using CancellationTokenSource cts = new(WaitForExitTimeout);
            await process.WaitForExitAsync(cts.Token);
        }
        catch (ArgumentException)
        {
            // Already gone — the normal case after a graceful close.
        }
        catch (OperationCanceledException)
        {
            ConsoleOutput.Write($"Process {processId} is still running; continuing anyway.");
        }
        catch
        {
        }
    }

    private static async Task<int> InstallAsync(IServiceProvider services, InstallerOptions options,
        IProgress<InstallationProgress> progress)
    {
        // The recorded manifest is applied first so the command line can override only what it
        // names.
        InstallationContext context = services.GetRequiredService<InstallationContext>();
        ILicenseService license = services.GetRequiredService<ILicenseService>();
        InstallationManifest? existing = services.GetRequiredService<IUninstallationService>().ReadManifest();
        if (existing is not null)
            context.RestoreFromManifest(existing);

        // The command line describes *this* invocation, so it wins over the previous install; otherwise a
        // plain re-run would quietly revert to the old folder.
        if (options.InstallRoot is not null)
            context.InstallRoot = options.InstallRoot;
        // Records the language already chosen at startup, so the next run keeps it.
        context.Language = LocalizationProvider.Instance.CurrentLanguage.Code;

        // A previous version counts as replaced only when the install lands in the same folder,
        // compared case-insensitively.
        string? replacedVersion = string.Equals(existing?.InstallRoot, context.InstallRoot, StringComparison.OrdinalIgnoreCase)
            ? existing?.Version
            : null;

        // Exit code 3 is reserved for licence failures and is recorded at the License step.
        if (!TryResolveLicense(options, license, context, out string? licenseError))
        {
            ConsoleOutput.WriteError(licenseError!);
            WriteUpdateResult(options, ExitCode.LicenseRejected, UpdateStep.License, replacedVersion);
            return ExitCode.LicenseRejected;
        }

        InstallationResult result = await services.GetRequiredService<IInstallationService>()
            .InstallAsync(context, progress, CancellationToken.None);

        if (result.Success)
        {
            ConsoleOutput.Write($"Installed {result.Manifest?.Version} in {result.Manifest?.InstallRoot}");
            WriteUpdateResult(options, ExitCode.Success, UpdateStep.Done, replacedVersion, result.Manifest?.Version);
            if (options.Relaunch)
                TryRelaunch(result.Manifest);
            return ExitCode.Success;
        }

        // Any install failure is reported at the Swap step, with the exit code derived from the
        // error kind.
        WriteUpdateResult(options, ExitCode.From(result.ErrorKind), UpdateStep.Swap, replacedVersion);
        ConsoleOutput.WriteError(result.ErrorMessage ?? Loc.S("Error_Generic"));
        return ExitCode.From(result.ErrorKind);
    }

    /// <summary>
    /// Precedence: an explicit <c>--trial</c> wins, then <c>--license</c>,
    /// then a file, and last a copy already on this machine — so a silent update keeps the customer on the
    /// licence they hold rather than downgrading them to a trial.
    /// </summary>
    private static bool TryResolveLicense(InstallerOptions options, ILicenseService license,
        InstallationContext context, out string? error)
    {
        error = null;
        if (options.Trial)
        {
            context.IsTrial = true;
            // Clears any token and payload restored from the previous install so the trial choice
            // is not mixed with a licence.
            context.RawLicenseToken = null;
            context.LicensePayload = null;
            return true;
        }

        string? token = options.LicenseToken;
        if (token is null && options.LicenseFile is not null)
        {
            try
            {
                // Trimmed so a trailing newline in the file does not reach validation.
                token = File.ReadAllText(options.LicenseFile).Trim();
            }
            catch (Exception ex)
            {
                error = $"Could not read {options.LicenseFile}: {ex.Message}";
                return false;
            }
        }

        // Reaching here means neither --license nor --license-file supplied a token.
        token ??= license.ReadInstalledToken();
        if (string.IsNullOrWhiteSpace(token))
        {
            error = "No licence given and none found on this machine. Pass --license, --license-file or --trial.";
            return false;
        }

        LicenseValidationResult result = license.Validate(token);

        // An expired licence would still sign correctly, and a silent update must not downgrade the
        // customer to a trial over it.
        bool expired = options.Update && result is { Success: false, ErrorKind: ErrorKind.InvalidLicenseExpired };
        // The expired exception applies only under --update; a fresh install with an expired
        // licence still fails.
        if (!result.Success && !expired)
        {
            error = result.MessageKey is null ? Loc.S("Error_Generic") : Loc.S(result.MessageKey);
            return false;
        }

        if (expired)
            ConsoleOutput.Write("Licence has expired; applying the update anyway.");

        context.IsTrial = false;
        // Trimmed here too, because the token passed on the command line and the installed copy
        // are not trimmed earlier.
        context.RawLicenseToken = token.Trim();
        context.LicensePayload = result.Payload;
        return true;
    }

    private static async Task<int> UninstallAsync(IServiceProvider services, InstallerOptions options,
        IProgress<InstallationProgress> progress)
    {
        IUninstallationService uninstall = services.GetRequiredService<IUninstallationService>();
        // Without a manifest there is nothing recorded to remove, so this exits with 1 before
        // touching anything.
        if (uninstall.ReadManifest() is null)
        {
            ConsoleOutput.WriteError(Loc.S("Uninstall_NotInstalled"));
            return ExitCode.Unexpected;
        }

        // The service takes "keep", so --remove-data is inverted.
        UninstallationResult result = await uninstall.UninstallAsync(!options.RemoveUserData, progress, CancellationToken.None);

        if (!result.Success)
        {
            ConsoleOutput.WriteError(result.ErrorMessage ?? Loc.S("Error_Generic"));
            // Every uninstall failure maps to the FileInUse exit code, whatever the actual cause.
            return ExitCode.From(ErrorKind.FileInUse);
        }

        // A successful uninstall can still leave paths behind; they are listed without changing
        // the exit code.
        foreach (string path in result.LeftBehind ?? Array.Empty<string>())
            ConsoleOutput.Write($"left behind: {path}");

        return ExitCode.Success;
    }

    private static string? ResolveRecordedLanguage(IServiceProvider services)
        => services.GetRequiredService<IUninstallationService>().ReadManifest()?.Language;

    /// <summary>
    /// Starts the application that is now installed.
    /// </summary>
    private static void TryRelaunch(InstallationManifest? manifest)
    {
        string? installRoot = manifest?.InstallRoot;
        // Rejects both a missing and an empty install root.
        if (installRoot is not { Length: > 0 })
            return;

        string exe = Path.Combine(installRoot, "bin", "DrasaVan.exe");
        if (!File.Exists(exe))
        {
            ConsoleOutput.WriteError($"Updated, but {exe} was not found to start.");
            return;
        }

        try
        {
            // Shell execution starts the app independently of this console process.
            Process.Start(new ProcessStartInfo(exe) { UseShellExecute = true, WorkingDirectory = Path.GetDirectoryName(exe) });
        }
        catch (Exception ex)
        {
            ConsoleOutput.WriteError($"Updated, but could not start DrasaVan: {ex.Message}");
        }
    }
}
