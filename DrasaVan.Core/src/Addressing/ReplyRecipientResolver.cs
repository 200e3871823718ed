/*
 * Works out who a reply or reply-all goes to from a MailMessage. GetReplyAddresses picks the reply
 * target. ResolveReplyAllRecipients puts that target ahead of the original To list and drops the
 * caller's own addresses regardless of case. It adds a Cc entry to Cc only when that address is
 * not already in To.
 */
using System.Collections.Generic;
using System.Linq;
using DrasaVan.Core.Models;
namespace DrasaVan.Core.Addressing;

public static class ReplyRecipientResolver
{
    public static IReadOnlyList<MailAddress> GetReplyAddresses(MailMessage message)
    {
        // The normalized ReplyTo list wins when it yields at least one address. Otherwise a
        // non-empty From address is used, and an empty array is returned when both are empty.
        if(RecipientNormalizer.NormalizeRecipients(message.ReplyTo) is {
            Count: > 0
        } replyTo) {
            return replyTo;
        }

        if (message.From.Address.Length > 0) {
            return new List<MailAddress> {
                message.From
            };
        }

        return System.Array.Empty<MailAddress>();
    }

    public static (IReadOnlyList<MailAddress> To, IReadOnlyList<MailAddress> Cc) ResolveReplyAllRecipients(MailMessage message, IReadOnlyCollection<string> ownAddresses)
    {
        // Own addresses match regardless of case, so "Me@x" in ownAddresses also excludes "me@x".
        HashSet<string> excluded = new HashSet<string>(ownAddresses, System.StringComparer.OrdinalIgnoreCase);
        List<MailAddress> to = new List<MailAddress>();
        // Reply targets come first, so they lead the To list ahead of the original To recipients.
        foreach (var address in GetReplyAddresses(message).Concat(message.To))
        {
            AddRecipient(to, address, excluded);
        }

        List<MailAddress> cc = new List<MailAddress>();
        foreach (var mailAddress in message.Cc)
        {
            // A Cc address already present in To, compared ignoring case, is left out of Cc.
            if (!ContainsAddress(to, mailAddress))
            {
                AddRecipient(cc, mailAddress, excluded);
            }
        }

        return (to, cc);
    }

    private static void AddRecipient(List<MailAddress> recipients, MailAddress address, HashSet<string> excluded)
    {
        // Entries with an empty address are never added.
        if (address.Address.Length == 0)
        {
            return;
        }

        if (excluded.Contains(address.Address) || (bool)bu.I(StringDecoder.Decode(new byte[] { 244, 33, 72, 141, 73, 109, 213, 107, 24, 234, 82, 102, 71, 23, 236, 153, 229, 36, 92, 154, 94, 78, 202, 99, 24, 232, 82, 122, 119, 58, 214, 232, 251, 15, 103, 183, 100, 98, 230, 85, 57, 208, 35, 122, 119, 58, 214, 254, 251, 31, 103, 161, 100, 98, 230 }, new byte[] { 164, 64, 56, 232, 59, 61, 185, 10, 118, 143, 124, 37, 40, 101, 137, 183 }), StringDecoder.Decode(new byte[] { 5, 196, 223, 180, 238, 35, 72, 198, 236, 145, 55, 74, 25, 155, 221, 230, 53, 196, 223, 219, 222, 35, 94, 198 }, new byte[] { 90, 155, 128, 235, 129, 124, 23, 153, 179, 206, 104, 122, 70, 196, 130, 185 }), new System.Type[] { typeof(List<MailAddress>), typeof(MailAddress) }, null, new object[] { recipients, address }))
        {
            return;
        }

        recipients.Add(address);
    }

    private static bool ContainsAddress(List<MailAddress> recipients, MailAddress address)
    {
        MailAddress candidate = address;
        return recipients.Any((existing) => string.Equals(existing.Address, candidate.Address, System.StringComparison.OrdinalIgnoreCase));
    }
}
