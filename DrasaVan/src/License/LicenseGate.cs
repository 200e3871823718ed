using System.IO;
using System.Text.Json;
using DrasaVan.Licensing;
using DrasaVan.Platform;

namespace DrasaVan.License;

/// <summary>
/// The licence and trial state from the files the installer leaves under the licence root
/// (<see cref="LicensePaths"/>). No public key is embedded, so a licence token in <c>license.dat</c>
/// is always refused as a bad signature and only the trial in <c>trial.dat</c> runs: on the machine it
/// was started on, for <see cref="TrialChecker.TrialDuration"/> from its first recorded start (the
/// registry's anchor, when earlier than the file's). Read again on every access, so a trial ends while
/// the program is open.
/// </summary>
public sealed class LicenseGate : ILicenseGate
{
    public TrialState TrialState
    {
        get
        {
            // license.dat is never accepted: verifying its signature needs the public key, which the
            // program does not have (no key is made), so only a trial runs.
            var trial = ReadTrial();
            if (trial is null || trial.MachineHash != MachineFingerprint.Compute())
            {
                return new TrialState(OperationMode.Blocked, TrialStatus.NotStarted, null, null);
            }
            var started = TrialRegistry.ReadStartedAtUtc() is { } anchored && anchored < trial.StartedAtUtc ? anchored : trial.StartedAtUtc;
            var left = started + TrialChecker.TrialDuration - DateTime.UtcNow;
            return left > TimeSpan.Zero
                ? new TrialState(OperationMode.Full, TrialStatus.Active, (int)Math.Ceiling(left.TotalDays), null)
                : new TrialState(OperationMode.ReadOnly, TrialStatus.Expired, 0, null);
        }
    }

    /// <summary>The installer's trial file; unreadable counts as none.</summary>
    private TrialInfo? ReadTrial()
    {
        try
        {
            var path = LicensePaths.TrialFile();
            return File.Exists(path) ? JsonSerializer.Deserialize<TrialInfo>(File.ReadAllText(path)) : null;
        }
        catch (Exception ex) when (ex is JsonException or IOException or UnauthorizedAccessException)
        {
            return null;
        }
    }
}
