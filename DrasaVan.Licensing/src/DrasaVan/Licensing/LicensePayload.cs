using System;
using System.Text.Json.Serialization;

namespace DrasaVan.Licensing;

/// <summary>
/// The signed body of a license.
/// </summary>
public sealed record LicensePayload(
    [property: JsonPropertyName("v")] int Version,
    [property: JsonPropertyName("iss")] string Issuer,
    [property: JsonPropertyName("sub")] string Subject,
    [property: JsonPropertyName("iat")] DateTime IssuedAtUtc,
    [property: JsonPropertyName("exp")] DateTime ExpiresAtUtc,
    [property: JsonPropertyName("deviceLimit")] int DeviceLimit,
    [property: JsonPropertyName("features")] string[] Features,
    [property: JsonPropertyName("email")] string? Email = null,
    [property: JsonPropertyName("licenseId")] string? LicenseId = null,
    [property: JsonPropertyName("refreshToken")] string? RefreshToken = null,
    [property: JsonPropertyName("plan")] string? Plan = null);
