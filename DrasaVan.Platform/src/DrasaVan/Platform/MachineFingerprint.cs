/*
 * Derives a per-user, per-machine id by joining the registry MachineGuid, the current user's SID
 * and the machine name, then hashing them with SHA-256 into 64 lowercase hex characters. A lookup
 * that fails or finds nothing adds an empty string instead of throwing.
 */
using System.Security.Cryptography;
using System.Text;
using Cysharp.Text;
using Microsoft.Win32;

// Device/machine fingerprint: a software-side machine identity built from
//   - HKLM\SOFTWARE\Microsoft\Cryptography\MachineGuid
//   - the Windows user SID
//   - the machine name
// joined and SHA-256 hashed.
namespace DrasaVan.Platform;

public static class MachineFingerprint
{
    private const string CryptographyKey = @"SOFTWARE\Microsoft\Cryptography";
    private const string MachineGuidValue = "MachineGuid";

    /// <summary>SHA-256 hex digest of the stable machine identity.</summary>
    public static string Compute()
    {
        var guid = ReadMachineGuid() ?? string.Empty;
        var sid = ReadUserSid() ?? string.Empty;
        var name = Environment.MachineName;

        // Newline separators keep the fields apart, so a missing SID still gives "guid\n\nname"
        // rather than running the neighbouring fields together.
        var identity = ZString.Join('\n', guid, sid, name);

        var bytes = System.Text.Encoding.UTF8.GetBytes(identity);
        var hash = SHA256.HashData(bytes);
        return Convert.ToHexString(hash).ToLowerInvariant();
    }

    private static string? ReadMachineGuid()
    {
        try
        {
            // The 64-bit view reads the real key even from a 32-bit process, avoiding WOW6432Node
            // redirection.
            using var root = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine, RegistryView.Registry64);
            using var key = root.OpenSubKey(CryptographyKey);
            return key?.GetValue(MachineGuidValue) as string;
        }
        catch
        {
            return null;
        }
    }

    private static string? ReadUserSid()
    {
        try
        {
            using var identity = System.Security.Principal.WindowsIdentity.GetCurrent();
            return identity.User?.Value;
        }
        catch
        {
            return null;
        }
    }
}
