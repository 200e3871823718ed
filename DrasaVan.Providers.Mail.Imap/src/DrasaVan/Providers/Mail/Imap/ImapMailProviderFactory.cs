/*
 * Creates one ImapMailProvider per account, passing each the secret protector and the optional
 * OAuth token provider given at construction.
 */
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;

namespace DrasaVan.Providers.Mail.Imap;

public sealed class ImapMailProviderFactory : IMailProviderFactory
{
    private readonly ISecretProtector protector;
    private readonly IOAuthTokenProvider? oauth;

    public ImapMailProviderFactory(ISecretProtector protector, IOAuthTokenProvider? oauth = null)
    {
        this.protector = protector;
        this.oauth = oauth;
    }

    public IMailProvider Create(MailAccount account)
        => new ImapMailProvider(account, protector, oauth);
}
