using DrasaVan.Core.Models;

namespace DrasaVan.Core.Abstractions;

/// <summary>Loads and saves the configured accounts.</summary>
public interface IAccountStore
{
    Task<IEnumerable<MailAccount>> LoadAsync();
    Task SaveAsync(IEnumerable<MailAccount> accounts);
}

/// <summary>Protects secrets (passwords, tokens) kept in account settings.</summary>
public interface ISecretProtector
{
    string Protect(string plainText);
    string Unprotect(string protectedText);
}

/// <summary>The token an OAuth sign-in returned, for XOAUTH2.</summary>
public sealed record OAuthTokenResult(string UserPrincipalName, string AccessToken);

/// <summary>Acquires an OAuth access token for an account (Microsoft XOAUTH2).</summary>
public interface IOAuthTokenProvider
{
    Task<OAuthTokenResult> AcquireAsync(MailAccount account, bool interactive, CancellationToken cancellationToken);
}

/// <summary>Google sign-in for a Gmail account.</summary>
public interface IGmailOAuthProvider
{
    Task<GmailOAuthResult> SignInAsync(string? loginHint = null, CancellationToken ct = default);
}
