using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;

namespace DrasaVan.Providers.Mail.Imap;

/// <summary>
/// Creates <see cref="IMailProvider"/> instances for IMAP mail accounts.
/// </summary>
public sealed class ImapMailProviderFactory(ISecretProtector protector, IOAuthTokenProvider? oauth = null) : IMailProviderFactory
{
    /// <summary>
    /// Each call builds a separate provider, sharing the protector and the optional OAuth provider.
    /// </summary>
    public IMailProvider Create(MailAccount account) => new ImapMailProvider(account, protector, oauth);
}
