using System;
using System.IO;
using System.Text.Json;

namespace DrasaVan.Licensing;

/// <summary>
/// Writes <c>trial.dat</c> as a <see cref="TrialInfo"/>.
/// No HMAC key exists, so Hmac stays null.
/// </summary>
public static class TrialFileWriter
{
    public static void Write(string path, string machineHash, DateTime startedAtUtc, DateTime expiresAtUtc, string activationId)
    {
        var directory = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(directory)) Directory.CreateDirectory(directory);
        File.WriteAllText(path, JsonSerializer.Serialize(new TrialInfo(machineHash, startedAtUtc, expiresAtUtc, activationId)));
    }
}
