/*
 * Holds one remembered address with a changeable display name, use count and last-use time.
 */
namespace DrasaVan.Core.Abstractions;

public sealed class AddressHistoryEntry
{
    public string Address { get; init; } = string.Empty;

    public string DisplayName { get; set; } = string.Empty;

    public int UsageCount { get; set; }

    public DateTimeOffset LastUsedUtc { get; set; }
}
