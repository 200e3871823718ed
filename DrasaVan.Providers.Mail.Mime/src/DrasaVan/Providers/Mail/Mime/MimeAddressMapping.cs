using MimeKit;
using DrasaVan.Core.Models;

namespace DrasaVan.Providers.Mail.Mime;

/// <summary>Maps MimeKit address lists to the provider-neutral <see cref="MailAddress"/>.</summary>
public static class MimeAddressMapping
{
    /// <summary>The first mailbox of the list, or an empty address when there is none.</summary>
    public static MailAddress ToAddress(InternetAddressList? list)
    {
        var mailbox = list?.Mailboxes.FirstOrDefault();
        return mailbox is null ? new MailAddress() : new MailAddress { Name = mailbox.Name ?? string.Empty, Address = mailbox.Address ?? string.Empty };
    }

    /// <summary>Every mailbox of the list, group members included.</summary>
    public static IReadOnlyList<MailAddress> ToAddresses(InternetAddressList? list)
        => list is null ? [] : list.Mailboxes.Select(m => new MailAddress { Name = m.Name ?? string.Empty, Address = m.Address ?? string.Empty }).ToList();
}
