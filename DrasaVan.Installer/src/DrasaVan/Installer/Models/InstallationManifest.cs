/*
 * The installation manifest, serialized with System.Text.Json under fixed camelCase keys. Only the
 * version, install time and install root are required; the machine hash, trial flag, trial dates
 * and language default to null or false when they are left out of the constructor.
 */
namespace DrasaVan.Installer.Models;

public sealed record InstallationManifest(
    [property: System.Text.Json.Serialization.JsonPropertyName("version")] string Version,
    [property: System.Text.Json.Serialization.JsonPropertyName("installedAtUtc")] System.DateTime InstalledAtUtc,
    [property: System.Text.Json.Serialization.JsonPropertyName("installRoot")] string InstallRoot,
    [property: System.Text.Json.Serialization.JsonPropertyName("machineHash")] string? MachineHash = null,
    [property: System.Text.Json.Serialization.JsonPropertyName("isTrial")] bool IsTrial = false,
    [property: System.Text.Json.Serialization.JsonPropertyName("trialStartedAtUtc")] System.DateTime? TrialStartedAtUtc = null,
    [property: System.Text.Json.Serialization.JsonPropertyName("trialExpiresAtUtc")] System.DateTime? TrialExpiresAtUtc = null,
    [property: System.Text.Json.Serialization.JsonPropertyName("language")] string? Language = null);
