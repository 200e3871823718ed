using DrasaVan.Core.Addressing;
using DrasaVan.Core.Models;

namespace DrasaVan.ViewModels;

internal static class MailAddressListExtensions
{
    /// <summary>The addresses of a raw Reply-To header, for a draft (Core's <see cref="RecipientNormalizer"/>).</summary>
    public static List<MailAddress> ToDraftReplyTo(this string? replyTo) => [.. RecipientNormalizer.NormalizeRecipients(replyTo)];
}
