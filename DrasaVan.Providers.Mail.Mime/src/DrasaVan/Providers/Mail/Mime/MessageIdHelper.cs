namespace DrasaVan.Providers.Mail.Mime;

/// <summary>Message-Id values as the cache keeps them: trimmed, without angle brackets.</summary>
public static class MessageIdHelper
{
    /// <summary>The id without surrounding whitespace and angle brackets; null when empty.</summary>
    public static string? Normalize(string? messageId)
    {
        var id = messageId?.Trim().TrimStart('<').TrimEnd('>').Trim();
        return string.IsNullOrEmpty(id) ? null : id;
    }

    /// <summary>Each id normalized; empty ones are dropped.</summary>
    public static IReadOnlyList<string> NormalizeList(IEnumerable<string>? messageIds)
        => messageIds is null ? [] : messageIds.Select(Normalize).Where(id => id is not null).Select(id => id!).ToList();
}
