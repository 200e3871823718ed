using DrasaVan.Core.Models;

namespace DrasaVan.Core.Addressing;

/// <summary>Turns a raw address header (Reply-To, To) into addresses.</summary>
public static class RecipientNormalizer
{
    /// <summary>
    /// The addresses of a header such as <c>"Ann" &lt;ann@example.com&gt;, bob@example.com</c>;
    /// entries that are empty or do not parse are dropped, and a repeated address is kept once.
    /// </summary>
    public static IReadOnlyList<MailAddress> NormalizeRecipients(string? header)
    {
        if (string.IsNullOrWhiteSpace(header)) return [];
        var parsed = new List<System.Net.Mail.MailAddress>();
        try
        {
            var collection = new System.Net.Mail.MailAddressCollection();
            collection.Add(header);
            parsed.AddRange(collection);
        }
        catch (FormatException)
        {
            // One bad entry spoils the whole list, so the entries are then taken one by one.
            foreach (var part in header.Split([',', ';'], StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
                if (System.Net.Mail.MailAddress.TryCreate(part, out var address)) parsed.Add(address);
        }
        return parsed
            .Where(a => !string.IsNullOrWhiteSpace(a.Address))
            .DistinctBy(a => a.Address, StringComparer.OrdinalIgnoreCase)
            .Select(a => new MailAddress { Name = a.DisplayName, Address = a.Address })
            .ToList();
    }
}
