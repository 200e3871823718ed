using System.IO;
using System.Text.Json;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;

namespace DrasaVan.Services;

/// <summary>
/// Keeps the accounts as one JSON file. Passwords stay as the protector wrote them
/// (<see cref="ImapSmtpSettings.EncryptedPassword"/>); a missing file means no accounts.
/// </summary>
public sealed class JsonAccountStore : IAccountStore
{
    private static readonly JsonSerializerOptions Options = new() { WriteIndented = true };
    private readonly string _path;

    public JsonAccountStore(string path)
    {
        _path = path;
    }

    public async Task<IEnumerable<MailAccount>> LoadAsync()
    {
        if (!File.Exists(_path))
        {
            return [];
        }
        await using var stream = File.OpenRead(_path);
        return await JsonSerializer.DeserializeAsync<List<MailAccount>>(stream, Options) ?? [];
    }

    /// <summary>Writes a temporary file first and then replaces the old one, so a failed write keeps it.</summary>
    public async Task SaveAsync(IEnumerable<MailAccount> accounts)
    {
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_path))!);
        var temp = _path + ".tmp";
        await using (var stream = File.Create(temp))
        {
            await JsonSerializer.SerializeAsync(stream, accounts.ToList(), Options);
        }
        File.Move(temp, _path, overwrite: true);
    }
}
