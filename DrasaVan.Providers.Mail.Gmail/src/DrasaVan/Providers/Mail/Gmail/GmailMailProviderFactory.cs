/*
 * Builds a Gmail mail provider for a given account by passing that account and the single injected
 * secret protector to a new GmailMailProvider.
 */
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;

namespace DrasaVan.Providers.Mail.Gmail;

public sealed class GmailMailProviderFactory : IMailProviderFactory
{
    private readonly ISecretProtector _protector;

    public GmailMailProviderFactory(ISecretProtector protector)
    {
        _protector = protector;
    }

    /// <summary>
    /// Each call returns a new provider, and all of them share the protector held by this factory.
    /// </summary>
    public IMailProvider Create(MailAccount account)
    {
        return new GmailMailProvider(account, _protector);
    }
}
