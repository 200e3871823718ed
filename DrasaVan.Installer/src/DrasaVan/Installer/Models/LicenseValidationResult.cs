/*
 * License check outcome: success flag, optional payload, error kind and message key.
 */
using DrasaVan.Licensing;

namespace DrasaVan.Installer.Models;

public sealed record LicenseValidationResult(
    bool Success,
    LicensePayload? Payload,
    ErrorKind? ErrorKind,
    string? MessageKey);
