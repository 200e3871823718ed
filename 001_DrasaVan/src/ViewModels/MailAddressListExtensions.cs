using DrasaVan.Core.Models;

namespace DrasaVan.ViewModels;

internal static class MailAddressListExtensions
{
    /// <summary>The addresses of a raw Reply-To header, for a draft; unparsable text gives none.</summary>
    public static List<MailAddress> ToDraftReplyTo(this string? replyTo)
    {
        var list = new List<MailAddress>();
        if (string.IsNullOrWhiteSpace(replyTo))
        {
            return list;
        }
        try
        {
            var parsed = new System.Net.Mail.MailAddressCollection { replyTo };
            list.AddRange(parsed.Select(a => new MailAddress { Name = a.DisplayName, Address = a.Address }));
        }
        catch (FormatException)
        {
        }
        return list;
    }
}
