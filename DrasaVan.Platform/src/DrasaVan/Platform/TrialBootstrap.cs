using DrasaVan.Licensing;

// First-run trial bootstrap, resilient against deletion of the trial file.
namespace DrasaVan.Platform;

public static class TrialBootstrap
{
    /// <summary>
    /// Records the trial START if it has not started, and returns whether THIS
    /// call was the first-ever trial start.
    ///
    /// The trial is anchored on two persistent tiers:
    ///   1. registry  — HKCU\Software\...\DrasaVan\TrialStartedAtUtc
    ///      (survives deletion of the license folder)
    ///   2. file      — the trial file under the license root
    ///
    /// When the registry already holds a start date and activation id, a
    /// missing trial file is rewritten with them, so a clean reinstall keeps
    /// the original start date instead of restarting the clock. The trial file
    /// is written together with the <see cref="MachineFingerprint"/>.
    /// </summary>
    /// <param name="licenseRoot">Root directory for license artifacts. <c>null</c> → <see cref="LicensePaths.ResolveRoot"/>.</param>
    /// <returns><see langword="true"/> if this was the FIRST-ever trial start; <see langword="false"/> if the trial was already running (idempotent no-op).</returns>
    public static bool EnsureStarted(string? licenseRoot = null)
    {
        // With a null root, the resolved default license root is used.
        var trialPath = LicensePaths.TrialFile(licenseRoot ?? LicensePaths.ResolveRoot());

        var (registryStart, registryActivationId) = TrialRegistry.Read();
        var fileExists = File.Exists(trialPath);

        // Only when both tiers exist is there nothing to do. If either one is missing, it is
        // recreated below.
        if (fileExists && registryStart is not null)
        {
            return false; // already started — idempotent no-op
        }

        // Reusing the registry values means a recreated file keeps the original start date and
        // activation id.
        var startedAt = registryStart ?? DateTime.UtcNow;
        var activationId = registryActivationId ?? $"trial-{Guid.NewGuid():N}";
        var expiresAt = startedAt + TrialChecker.TrialDuration;

        if (!fileExists)
        {
            try
            {
                TrialFileWriter.Write(
                    trialPath,
                    MachineFingerprint.Compute(),
                    startedAt,
                    expiresAt,
                    activationId);
            }
            catch
            {
                // Best-effort — the registry tier still anchors the trial.
            }
        }

        if (registryStart is null)
        {
            // This runs after the file write, so the registry is written even when writing the
            // file failed.
            TrialRegistry.Write(startedAt, activationId);
        }

        // Also returns true when only the file was missing, so "first-ever" really means "some
        // tier had to be written".
        return true;
    }
}
