using System.IO;
using System.Security.Cryptography;
using System.Text;
using DrasaVan.Core.Abstractions;

namespace DrasaVan.Services;

/// <summary>
/// Protects account secrets for the current user: Windows DPAPI (CurrentUser) on Windows; elsewhere
/// AES-GCM with a random key kept in a user-only file beside the program's data. The result is Base64.
/// </summary>
public sealed class SecretProtector : ISecretProtector
{
    private const int NonceSize = 12;
    private const int TagSize = 16;
    private readonly string _keyFile;

    public SecretProtector(string keyFile)
    {
        _keyFile = keyFile;
    }

    public string Protect(string plainText)
    {
        // Empty input stays empty both ways, with no encryption and no key file created.
        if (string.IsNullOrEmpty(plainText)) return string.Empty;
        var data = Encoding.UTF8.GetBytes(plainText);
        if (OperatingSystem.IsWindows())
        {
            return Convert.ToBase64String(ProtectedData.Protect(data, null, DataProtectionScope.CurrentUser));
        }
        // A fresh random nonce for every call; AES-GCM must never reuse a nonce with the same key.
        var nonce = RandomNumberGenerator.GetBytes(NonceSize);
        var cipher = new byte[data.Length];
        var tag = new byte[TagSize];
        using (var aes = new AesGcm(Key(), TagSize))
        {
            aes.Encrypt(nonce, data, cipher, tag);
        }
        // Layout: 12-byte nonce, 16-byte tag, then ciphertext as long as the plaintext; an 8-byte
        // password gives 36 bytes, 48 Base64 characters.
        return Convert.ToBase64String([.. nonce, .. tag, .. cipher]);
    }

    public string Unprotect(string protectedText)
    {
        if (string.IsNullOrEmpty(protectedText)) return string.Empty;
        var blob = Convert.FromBase64String(protectedText);
        if (OperatingSystem.IsWindows())
        {
            // DPAPI CurrentUser data can be decrypted only by the same Windows user; another
            // user's blob throws here.
            return Encoding.UTF8.GetString(ProtectedData.Unprotect(blob, null, DataProtectionScope.CurrentUser));
        }
        // Reads the layout Protect writes; a blob shorter than 28 bytes makes this length negative
        // and throws.
        var plain = new byte[blob.Length - NonceSize - TagSize];
        using (var aes = new AesGcm(Key(), TagSize))
        {
            // Decrypt throws when the tag does not match, such as after the key file was replaced.
            aes.Decrypt(blob.AsSpan(0, NonceSize), blob.AsSpan(NonceSize + TagSize), blob.AsSpan(NonceSize, TagSize), plain);
        }
        return Encoding.UTF8.GetString(plain);
    }

    private byte[] Key()
    {
        // Deleting this file makes every earlier secret unreadable; a new key is made on next use.
        if (File.Exists(_keyFile))
        {
            return File.ReadAllBytes(_keyFile);
        }
        Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(_keyFile))!);
        var key = RandomNumberGenerator.GetBytes(32);
        File.WriteAllBytes(_keyFile, key);
        // Owner read and write only; this is reached only off Windows, where Unix file modes
        // apply.
        File.SetUnixFileMode(_keyFile, UnixFileMode.UserRead | UnixFileMode.UserWrite);
        return key;
    }
}
