using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;

namespace DrasaVan.Services;

/// <summary>
/// Keeps the accounts as one JSON file. Passwords stay as the protector wrote them
/// (<see cref="ImapSmtpSettings.EncryptedPassword"/>); a missing or unreadable file means no accounts.
/// </summary>
public sealed class JsonAccountStore : IAccountStore
{
    private readonly string _path;

    public JsonAccountStore(string path)
    {
        _path = path;
    }

    public Task<IEnumerable<MailAccount>> LoadAsync() =>
        Task.FromResult<IEnumerable<MailAccount>>(JsonFile.Read<List<MailAccount>>(_path) ?? []);

    /// <summary>A failed write keeps the old file (<see cref="JsonFile.Write{T}"/>).</summary>
    public Task SaveAsync(IEnumerable<MailAccount> accounts)
    {
        JsonFile.Write(_path, accounts.ToList());
        return Task.CompletedTask;
    }
}
