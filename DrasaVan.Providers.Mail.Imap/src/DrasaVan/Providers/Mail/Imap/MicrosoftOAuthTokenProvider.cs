using Microsoft.Identity.Client;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;

namespace DrasaVan.Providers.Mail.Imap;

/// <summary>
/// Microsoft sign-in (MSAL) for XOAUTH2 accounts. Tokens are kept, protected, in a file named by the
/// account's <see cref="MicrosoftOAuthSettings.CacheKey"/> under <paramref name="cacheFolder"/>, so a
/// non-interactive call after a sign-in is served from it without a prompt.
/// </summary>
public sealed class MicrosoftOAuthTokenProvider(string cacheFolder, ISecretProtector protector) : IOAuthTokenProvider
{
    private static readonly string[] Scopes = ["https://outlook.office.com/IMAP.AccessAsUser.All", "https://outlook.office.com/SMTP.Send"];

    /// <summary>Non-interactive calls with nothing cached for the account throw <see cref="MsalUiRequiredException"/>.</summary>
    public async Task<OAuthTokenResult> AcquireAsync(MailAccount account, bool interactive, CancellationToken cancellationToken)
    {
        var settings = account.ImapSmtp.MicrosoftOAuth;
        var app = PublicClientApplicationBuilder.Create(settings.ClientId).WithTenantId(settings.TenantId).WithDefaultRedirectUri().Build();
        var file = Path.Combine(cacheFolder, settings.CacheKey + ".msal");
        app.UserTokenCache.SetBeforeAccess(a => a.TokenCache.DeserializeMsalV3(File.Exists(file) ? Convert.FromBase64String(protector.Unprotect(File.ReadAllText(file))) : null));
        app.UserTokenCache.SetAfterAccess(a => { if (a.HasStateChanged) File.WriteAllText(file, protector.Protect(Convert.ToBase64String(a.TokenCache.SerializeMsalV3()))); });
        var result = interactive
            ? await app.AcquireTokenInteractive(Scopes).ExecuteAsync(cancellationToken)
            : await app.AcquireTokenSilent(Scopes, (await app.GetAccountsAsync()).FirstOrDefault(a => string.Equals(a.Username, account.ImapSmtp.UserName, StringComparison.OrdinalIgnoreCase))).ExecuteAsync(cancellationToken);
        return new OAuthTokenResult(result.Account.Username, result.AccessToken);
    }
}
