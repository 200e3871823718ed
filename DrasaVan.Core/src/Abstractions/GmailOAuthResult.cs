/*
 * Pairs an email address with a refresh token; both default to empty strings.
 */
namespace DrasaVan.Core.Abstractions;

public sealed class GmailOAuthResult
{
    public string EmailAddress { get; init; } = string.Empty;

    public string RefreshToken { get; init; } = string.Empty;
}
