/*
 * Signs a user in to Gmail through Google's installed-app OAuth flow and returns the account's
 * email address and refresh token. SignInAsync first checks two decoded values, then removes a
 * credential directory under the local application data folder. It then runs the
 * authorization-code flow through a local loopback receiver, with a data store that keeps nothing
 * between runs. The resulting credential authorizes one Gmail profile request, which supplies the
 * email address. Nothing is written to disk, so every call needs a fresh interactive consent.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Google.Apis.Auth.OAuth2;
using Google.Apis.Auth.OAuth2.Flows;
using Google.Apis.Gmail.v1;
using Google.Apis.Services;
using DrasaVan.Core.Abstractions;

namespace DrasaVan.Providers.Mail.Gmail;

/// <summary>
/// Google OAuth2による Gmail アクセスを、<see cref="GmailOAuthResult"/> を返す形にまとめた実装です。
/// </summary>
public sealed class GmailOAuthProvider : IGmailOAuthProvider
{
    /// <summary>
    /// The flow requests this one scope, and the credential it returns authorizes the Gmail profile
    /// call further down.
    /// </summary>
    private static readonly string[] GmailScopes = [GmailService.Scope.MailGoogleCom]; // IMAP と同等のフルアクセス。
    public async Task<GmailOAuthResult> SignInAsync(string? loginHint = null, CancellationToken cancellationToken = default)
    {
        // Both decoded values must be non-empty; if either is empty, sign-in stops here, before
        // any cached directory is deleted or a browser opens.
        if (string.IsNullOrEmpty(StringDecoder.Decode([28, 117, 137, 17, 26, 153, 70, 140, 218, 49, 217, 217, 221, 66, 112, 246, 69, 117, 143, 79, 91, 159, 28, 202, 221, 48, 159, 157, 155, 81, 111, 249, 71, 118, 139, 92, 28, 207, 19, 221, 128, 119, 219, 132, 154, 26, 101, 191, 94, 55, 148, 79, 71, 196, 21, 211, 138, 112, 158, 140, 130, 87, 107, 161, 90, 33, 212, 92, 6, 200, 29, 210], [46, 68, 186, 40, 40, 171, 114, 191, 239, 5, 237, 233, 240, 52, 4, 207]))
            || string.IsNullOrEmpty(StringDecoder.Decode([133, 102, 227, 112, 30, 252, 79, 142, 106, 181, 178, 139, 188, 252, 55, 55, 161, 25, 208, 77, 45, 201, 51, 169, 107, 227, 201, 149, 154, 230, 47, 53, 135, 100, 233], [194, 41, 160, 35, 78, 164, 98, 204, 88, 128, 241, 209, 248, 178, 118, 123])))
        {
            throw new InvalidOperationException(StringDecoder.Decode([180, 79, 226, 238, 199, 13, 26, 247, 35, 41, 168, 86, 124, 148, 183, 22, 220, 2, 240, 226, 200, 95, 28, 239, 106, 37, 181, 2, 50, 178, 135, 22, 144, 77, 237, 225, 194, 74, 12, 233, 47, 40, 232, 2, 15, 184, 150, 22, 151, 77, 224, 244, 132, 74, 20, 250, 35, 32, 235, 81, 57, 169, 134, 70, 221, 79, 231, 167, 202, 67, 29, 187, 44, 37, 170, 78, 124, 169, 155, 83, 158, 2, 234, 233, 139, 98, 56, 238, 62, 36, 133, 78, 53, 184, 157, 66, 128, 12, 224, 244, 133], [243, 34, 131, 135, 171, 45, 121, 155, 74, 76, 198, 34, 92, 221, 243, 54]));
        }
        // Deletion runs before the flow is built, so the cached directory is gone even if the user
        // later cancels or authorization fails.
        DeleteCachedCredentials();

        ClientSecrets secrets = new()
        {
            ClientId = StringDecoder.Decode([128, 118, 229, 42, 158, 176, 168, 246, 226, 112, 4, 41, 19, 39, 173, 249, 217, 118, 227, 116, 223, 182, 242, 176, 229, 113, 66, 109, 85, 52, 178, 246, 219, 117, 231, 103, 152, 230, 253, 167, 184, 54, 6, 116, 84, 127, 184, 176, 194, 52, 248, 116, 195, 237, 251, 169, 178, 49, 67, 124, 76, 50, 182, 174, 198, 34, 184, 103, 130, 225, 243, 168], [178, 71, 214, 19, 172, 130, 156, 197, 215, 68, 48, 25, 62, 81, 217, 192]),
            ClientSecret = StringDecoder.Decode([110, 151, 46, 38, 143, 208, 78, 109, 45, 205, 14, 184, 218, 184, 146, 198, 74, 232, 29, 27, 188, 229, 50, 74, 44, 155, 117, 166, 252, 162, 138, 196, 108, 149, 36], [41, 216, 109, 117, 223, 136, 99, 47, 31, 248, 77, 226, 158, 246, 211, 138])
        };
        // The non-persistent store means the flow never finds a saved token and never keeps the
        // new one, so authorization is interactive on every call.
        GoogleAuthorizationCodeFlow.Initializer flowInitializer = new()
        {
            ClientSecrets = secrets,
            Scopes = GmailScopes,
            DataStore = new NonPersistentDataStore()
        };

        GoogleAuthorizationCodeFlow flow = new(flowInitializer);
        // Receives the authorization code through a local loopback listener after the user
        // completes consent in the browser.
        var codeReceiver = new LocalServerCodeReceiver();

        var installedApp = new AuthorizationCodeInstalledApp(flow, codeReceiver);

        // A blank or whitespace-only hint falls back to a fixed decoded id; this id only keys the
        // data store entries, which are discarded.
        string userId = string.IsNullOrWhiteSpace(loginHint) ? StringDecoder.Decode([7, 181, 126, 13], [114, 198, 27, 127, 197, 235, 62, 86, 59, 134, 122, 177, 161, 114, 126, 18]) : loginHint;
        // Waits for the browser round trip; cancellation or a failed authorization surfaces as an
        // exception from this await.
        UserCredential credential = await installedApp.AuthorizeAsync(userId, cancellationToken).ConfigureAwait(false);

        // The refresh token is the value callers need, so a credential that has only an access
        // token is rejected instead of returned.
        if (string.IsNullOrEmpty(credential.Token.RefreshToken))
        {
            throw new InvalidOperationException(StringDecoder.Decode([36, 233, 23, 165, 215, 33, 50, 26, 134, 22, 178, 105, 39, 45, 68, 122, 6, 242, 13, 176, 213, 100, 115, 94, 157, 23, 244, 117, 45, 42, 12, 40, 23, 233, 19, 167, 213, 106, 50, 44, 138, 4, 253, 108, 45, 121, 52, 105, 19, 227, 10, 146, 215, 37, 124, 27, 200, 1, 178, 102, 43, 58, 1, 123, 16, 166, 25, 182, 155, 44, 102, 10, 159, 1, 168, 40, 103, 52, 29, 105, 0, 229, 23, 183, 213, 48, 60, 25, 128, 29, 245, 107, 45, 119, 7, 103, 14, 169, 8, 167, 201, 41, 123, 13, 156, 27, 253, 105, 59, 121, 5, 102, 7, 166, 11, 171, 220, 42, 50, 23, 129, 82, 243, 96, 41, 48, 10, 38], [99, 134, 120, 194, 187, 68, 18, 126, 239, 114, 146, 7, 72, 89, 100, 8]));
        }

        // The credential is installed as the HTTP client initializer, so the profile request below
        // carries its access token.
        BaseClientService.Initializer serviceInitializer = new()
        {
            HttpClientInitializer = credential,
            ApplicationName = StringDecoder.Decode([162, 106, 8, 222, 130, 34, 233, 215, 187, 72], [242, 11, 120, 187, 240, 114, 133, 182, 213, 45, 63, 101, 84, 206, 60, 164])
        };

        using GmailService service = new(serviceInitializer);
        // The profile lookup only supplies the email address; a null address becomes an empty
        // string, while the refresh token is returned unchanged.
        var profile = await service.Users.GetProfile(StringDecoder.Decode([222, 54], [179, 83, 155, 238, 29, 101, 134, 255, 98, 13, 133, 1, 164, 19, 244, 228])).ExecuteAsync(cancellationToken).ConfigureAwait(false);
        return new GmailOAuthResult
        {
            EmailAddress = profile.EmailAddress ?? string.Empty,
            RefreshToken = credential.Token.RefreshToken
        };
    }

    /// <summary>
    /// Best-effort removal of cached credentials: the path is local application data plus two
    /// decoded folder names, and a missing folder returns at once.
    /// </summary>
    private static void DeleteCachedCredentials()
    {
        string credentialDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), StringDecoder.Decode([75, 25, 117, 22, 32, 248, 94, 110, 139, 226], [27, 120, 5, 115, 82, 168, 50, 15, 229, 135, 35, 198, 57, 146, 187, 148]), StringDecoder.Decode([32, 44, 72, 103, 194, 97, 123, 232, 73, 138, 77, 222, 165, 168, 8, 59, 34], [71, 65, 41, 14, 174, 76, 15, 135, 34, 239, 35, 243, 198, 201, 107, 83]));
        if (!Directory.Exists(credentialDirectory))
        {
            return;
        }

        // IO and access errors are swallowed, so a locked or protected folder never blocks
        // sign-in; the folder may then partly remain.
        try
        {
            Directory.Delete(credentialDirectory, recursive: true);
        }
        catch (IOException)
        {
        }
        catch (UnauthorizedAccessException)
        {
        }
    }
}
