using System.IO;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;

namespace DrasaVan.Services;

/// <summary>
/// The addresses mail was sent to, in one JSON file. Suggestions match the start of the address,
/// of its domain, or of a word of the name; the most used and most recent come first.
/// </summary>
public sealed class AddressHistory : IAddressHistory
{
    private readonly string _path;
    /// <summary>
    /// One gate serialises every Load and Write, so two RecordAsync calls cannot each load the file
    /// and overwrite the other's counts.
    /// </summary>
    private readonly SemaphoreSlim _gate = new(1, 1);

    public AddressHistory(string? path = null)
    {
        _path = path ?? Path.Combine(Paths.Root, "address-history.json");
    }

    public async Task<IEnumerable<AddressHistoryEntry>> SuggestAsync(string prefix, int limit, CancellationToken cancellationToken = default)
    {
        var text = prefix.Trim();
        // A blank prefix or a limit of zero or less returns nothing without reading the file.
        if (text.Length == 0 || limit <= 0) return [];
        await _gate.WaitAsync(cancellationToken);
        try
        {
            // Entries used 5 times come before those used 2 times; with equal counts, the one used
            // most recently comes first.
            return Load()
                .Where(e => Matches(e, text))
                .OrderByDescending(e => e.UsageCount)
                .ThenByDescending(e => e.LastUsedUtc)
                .Take(limit)
                .ToList();
        }
        finally
        {
            _gate.Release();
        }
    }

    /// <summary>Counts one more use of each address (after a send); new addresses are added.</summary>
    public async Task RecordAsync(IEnumerable<MailAddress> addresses, CancellationToken cancellationToken = default)
    {
        await _gate.WaitAsync(cancellationToken);
        try
        {
            var entries = Load();
            var now = DateTimeOffset.UtcNow;
            foreach (var address in addresses)
            {
                if (string.IsNullOrWhiteSpace(address.Address)) continue;
                var entry = entries.FirstOrDefault(e => string.Equals(e.Address, address.Address, StringComparison.OrdinalIgnoreCase));
                if (entry is null)
                {
                    entry = new AddressHistoryEntry { Address = address.Address.Trim() };
                    entries.Add(entry);
                }
                // A blank name keeps the stored display name instead of clearing it.
                if (!string.IsNullOrWhiteSpace(address.Name)) entry.DisplayName = address.Name;
                entry.UsageCount++;
                entry.LastUsedUtc = now;
            }
            JsonFile.Write(_path, entries);
        }
        finally
        {
            _gate.Release();
        }
    }

    private List<AddressHistoryEntry> Load() => JsonFile.Read<List<AddressHistoryEntry>>(_path) ?? [];

    private static bool Matches(AddressHistoryEntry entry, string text)
    {
        var address = entry.Address;
        if (address.StartsWith(text, StringComparison.OrdinalIgnoreCase)) return true;
        int at = address.IndexOf('@');
        if (at >= 0 && address[(at + 1)..].StartsWith(text, StringComparison.OrdinalIgnoreCase)) return true;
        // For a display name of "Jane Smith", "smi" matches; words are split on spaces only.
        return entry.DisplayName.Split(' ', StringSplitOptions.RemoveEmptyEntries)
            .Any(word => word.StartsWith(text, StringComparison.OrdinalIgnoreCase));
    }
}
