namespace DrasaVan.Core.Addressing;

/// <summary>
/// Compares addresses by their whole form, their host, or their registrable domain, so that a
/// look-alike host (a subdomain or a different domain) is told apart from the real one.
/// </summary>
public static class AddressSpoof
{
    // Second-level labels under which registrations sit one level deeper (example.co.jp).
    private static readonly HashSet<string> SecondLevelLabels = new(StringComparer.OrdinalIgnoreCase)
    {
        "co", "ne", "or", "ac", "ad", "ed", "go", "gr", "lg", "com", "net", "org", "gov", "edu",
    };

    /// <summary>The lower-case host after the last '@', or null when there is none.</summary>
    public static string? Host(string address)
    {
        if (string.IsNullOrWhiteSpace(address)) return null;
        var at = address.LastIndexOf('@');
        var host = (at >= 0 ? address[(at + 1)..] : address).Trim().TrimEnd('.', '>').ToLowerInvariant();
        return host.Length == 0 || host.Contains(' ') ? null : host;
    }

    /// <summary>The registrable domain of the address's host (example.com, example.co.jp).</summary>
    public static string? Domain(string address)
    {
        var host = Host(address);
        if (host is null) return null;
        var labels = host.Split('.', StringSplitOptions.RemoveEmptyEntries);
        if (labels.Length <= 2) return host;
        var take = labels[^1].Length == 2 && SecondLevelLabels.Contains(labels[^2]) ? 3 : 2;
        return string.Join('.', labels[^Math.Min(take, labels.Length)..]);
    }

    /// <summary>Whether the two addresses are the same, ignoring case and surrounding blanks.</summary>
    public static bool Address(string address, string value) =>
        !string.IsNullOrWhiteSpace(address) &&
        string.Equals(address.Trim(), value?.Trim(), StringComparison.OrdinalIgnoreCase);

    /// <summary>Whether the address's host is exactly <paramref name="host"/>.</summary>
    public static bool HostEquals(string address, string host) =>
        Host(address) is { } own && string.Equals(own, host?.Trim().TrimEnd('.'), StringComparison.OrdinalIgnoreCase);

    /// <summary>Whether the address's host is <paramref name="domain"/> or one of its subdomains.</summary>
    public static bool Belongs(string address, string domain)
    {
        var own = Host(address);
        var wanted = domain?.Trim().TrimEnd('.').ToLowerInvariant();
        if (own is null || string.IsNullOrEmpty(wanted)) return false;
        return own == wanted || own.EndsWith("." + wanted, StringComparison.Ordinal);
    }
}
