/*
 * Keeps the trial start time and activation id as two string values under one key in the current
 * user's hive. Read turns a missing key, a missing value, an unparsable time or a registry
 * exception into null parts rather than throwing, and Write ignores failures.
 */
using System.Globalization;
using Microsoft.Win32;

// Registry tier of the trial anchor. The registry is not removed when the
// license folder is deleted, so it keeps the trial start across a
// folder-delete-and-reinstall.
namespace DrasaVan.Platform;

public static class TrialRegistry
{
    private const string KeyPath = @"Software\dorvoza\DrasaVan";
    private const string StartedValue = "TrialStartedAtUtc";
    private const string ActivationValue = "TrialActivationId";

    public static DateTime? ReadStartedAtUtc() => Read().StartedAt;

    public static (DateTime? StartedAt, string? ActivationId) Read()
    {
        try
        {
            using var key = Registry.CurrentUser.OpenSubKey(KeyPath);
            if (key is null)
            {
                return (null, null);
            }

            var activationId = key.GetValue(ActivationValue) as string;
            var raw = key.GetValue(StartedValue) as string;
            if (raw is null)
            {
                return (null, activationId);
            }

            // Round-trip parsing with AdjustToUniversal yields a UTC DateTime from the "o" text
            // that Write stores; text that fails to parse counts as no start, yet the activation
            // id still comes back.
            return DateTime.TryParse(
                raw,
                CultureInfo.InvariantCulture,
                DateTimeStyles.RoundtripKind | DateTimeStyles.AdjustToUniversal,
                out var parsed)
                ? (parsed, activationId)
                : (null, activationId);
        }
        catch
        {
            return (null, null);
        }
    }

    public static void Write(DateTime startedAtUtc, string activationId)
    {
        try
        {
            using var key = Registry.CurrentUser.CreateSubKey(KeyPath);
            // The "o" format keeps full tick precision and the time zone marker, e.g. a trailing Z
            // for a UTC value, so Read recovers the same instant.
            key?.SetValue(StartedValue, startedAtUtc.ToString("o", CultureInfo.InvariantCulture));
            key?.SetValue(ActivationValue, activationId);
        }
        catch
        {
            // Best-effort mirror; the trial file tier remains.
        }
    }
}
