using System;
using System.IO;
using System.Text.Json;

namespace DrasaVan.Licensing;

/// <summary>
/// Writes <c>trial.dat</c> with the PascalCase keys the installer reads back as its TrialInfo.
/// No HMAC key exists, so Hmac stays null.
/// </summary>
public static class TrialFileWriter
{
    public static void Write(string path, string machineHash, DateTime startedAtUtc, DateTime expiresAtUtc, string activationId)
    {
        var directory = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(directory)) Directory.CreateDirectory(directory);
        var json = JsonSerializer.Serialize(new
        {
            MachineHash = machineHash,
            StartedAtUtc = startedAtUtc,
            ExpiresAtUtc = expiresAtUtc,
            ActivationId = activationId,
            Hmac = (string?)null,
        });
        File.WriteAllText(path, json);
    }
}
