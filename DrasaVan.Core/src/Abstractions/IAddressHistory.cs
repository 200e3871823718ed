namespace DrasaVan.Core.Abstractions;

/// <summary>Recipients used before, offered as suggestions while an address is typed.</summary>
public interface IAddressHistory
{
    Task<IEnumerable<AddressHistoryEntry>> SuggestAsync(string prefix, int limit, CancellationToken cancellationToken = default);
    Task RecordAsync(IEnumerable<Models.MailAddress> addresses, CancellationToken cancellationToken = default);
}
