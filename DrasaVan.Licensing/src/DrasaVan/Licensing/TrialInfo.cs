namespace DrasaVan.Licensing;

/// <summary>
/// Trial state (trial.dat) as JSON with keys fixed to PascalCase, unlike the installer's camelCase manifest. Hmac defaults
/// to null when absent.
/// </summary>
public sealed record TrialInfo(
    [property: System.Text.Json.Serialization.JsonPropertyName("MachineHash")] string MachineHash,
    [property: System.Text.Json.Serialization.JsonPropertyName("StartedAtUtc")] System.DateTime StartedAtUtc,
    [property: System.Text.Json.Serialization.JsonPropertyName("ExpiresAtUtc")] System.DateTime ExpiresAtUtc,
    [property: System.Text.Json.Serialization.JsonPropertyName("ActivationId")] string ActivationId,
    [property: System.Text.Json.Serialization.JsonPropertyName("Hmac")] string? Hmac = null);
