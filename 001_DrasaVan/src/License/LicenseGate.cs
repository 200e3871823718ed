using System.IO;
using System.Text.Json;
using DrasaVan.Licensing;

namespace DrasaVan.License;

/// <summary>
/// The licence and trial state from the files the installer leaves under the licence root
/// (<see cref="LicensePaths"/>): <c>license.dat</c> first, then <c>trial.dat</c>. No public key is
/// embedded, so a licence token is always refused as a bad signature and only a trial runs. Read
/// again on every access, so a trial ends while the program is open.
/// </summary>
public sealed class LicenseGate : ILicenseGate
{
    private readonly string? _root;
    private readonly Func<DateTime> _utcNow;

    public LicenseGate(string? root = null, Func<DateTime>? utcNow = null)
    {
        _root = root;
        _utcNow = utcNow ?? (() => DateTime.UtcNow);
    }

    public TrialState TrialState
    {
        get
        {
            if (TryReadLicense(out _))
            {
                return new TrialState(OperationMode.Full, TrialStatus.Licensed, null, null);
            }
            var trial = ReadTrial();
            if (trial is null)
            {
                return new TrialState(OperationMode.Blocked, TrialStatus.NotStarted, null, null);
            }
            var left = trial.ExpiresAtUtc - _utcNow();
            return left > TimeSpan.Zero
                ? new TrialState(OperationMode.Full, TrialStatus.Active, (int)Math.Ceiling(left.TotalDays), null)
                : new TrialState(OperationMode.ReadOnly, TrialStatus.Expired, 0, null);
        }
    }

    /// <summary>
    /// Reads <c>license.dat</c>. Verifying its signature needs the public key, which the program
    /// does not have, so every token is refused (PLAN: no key is made).
    /// </summary>
    private bool TryReadLicense(out LicensePayload? payload)
    {
        payload = null;
        var path = LicensePaths.LicenseFile(_root);
        if (!File.Exists(path) || string.IsNullOrWhiteSpace(File.ReadAllText(path)))
        {
            return false;
        }
        // Bad signature: no key to check it against.
        return false;
    }

    /// <summary>The installer's trial file (its TrialInfo shape); unreadable counts as none.</summary>
    private TrialFile? ReadTrial()
    {
        try
        {
            var path = LicensePaths.TrialFile(_root);
            return File.Exists(path) ? JsonSerializer.Deserialize<TrialFile>(File.ReadAllText(path)) : null;
        }
        catch (Exception ex) when (ex is JsonException or IOException or UnauthorizedAccessException)
        {
            return null;
        }
    }

    private sealed record TrialFile(string MachineHash, DateTime StartedAtUtc, DateTime ExpiresAtUtc, string ActivationId, string? Hmac);
}
