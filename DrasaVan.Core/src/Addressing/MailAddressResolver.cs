/*
 * Builds recipient lists for replies. Plain replies use the Reply-To list returned by
 * RecipientNormalizer, or the sender when that list is empty. Reply-all puts those targets plus
 * the original To into To, then fills Cc from the original Cc. Empty addresses, owned addresses
 * and case-insensitive duplicates are dropped throughout.
 */
using DrasaVan.Core.Models;

namespace DrasaVan.Core.Addressing;

public static class MailAddressResolver
{
    public static IReadOnlyList<MailAddress> GetReplyTargets(MailMessage message)
    {
        var replyTo = RecipientNormalizer.NormalizeRecipients(message.ReplyTo);
        if (replyTo.Count > 0)
        {
            return replyTo;
        }

        // A sender with an empty address yields an empty list instead of a blank recipient.
        return message.From.Address.Length > 0
            ? [message.From]
            : [];
    }

    public static (IReadOnlyList<MailAddress> To, IReadOnlyList<MailAddress> Cc) GetReplyAllTargets(
        MailMessage message,
        IReadOnlyCollection<string> ownedAddresses)
    {
        // Owned addresses are matched ignoring case, so the user's own address is dropped in any
        // casing.
        var excluded = new HashSet<string>(ownedAddresses, StringComparer.OrdinalIgnoreCase);
        var to = new List<MailAddress>();

        foreach (var candidate in GetReplyTargets(message).Concat(message.To))
        {
            AddRecipient(to, candidate, excluded);
        }

        var cc = new List<MailAddress>();
        foreach (var candidate in message.Cc)
        {
            // Example: with alice@x already in To, a Cc entry for ALICE@x is skipped, so no one
            // lands in both lists.
            if (!ContainsAddress(to, candidate))
            {
                AddRecipient(cc, candidate, excluded);
            }
        }

        return (to, cc);
    }

    private static void AddRecipient(
        List<MailAddress> recipients,
        MailAddress candidate,
        HashSet<string> excluded)
    {
        if (candidate.Address.Length == 0 || excluded.Contains(candidate.Address))
        {
            return;
        }

        // The first occurrence wins and keeps its display name; later copies are ignored.
        if (recipients.Any(recipient => string.Equals(
            recipient.Address,
            candidate.Address,
            StringComparison.OrdinalIgnoreCase)))
        {
            return;
        }

        recipients.Add(candidate);
    }

    private static bool ContainsAddress(IReadOnlyList<MailAddress> recipients, MailAddress candidate)
    {
        return recipients.Any(recipient => string.Equals(
            recipient.Address,
            candidate.Address,
            StringComparison.OrdinalIgnoreCase));
    }
}
