using System.IO;

namespace DrasaVan.Services;

/// <summary>Where the program keeps its files: the user's local data folder.</summary>
public static class Paths
{
    /// <summary>%LocalAppData%\DrasaVan (the per-user local data folder elsewhere).</summary>
    public static string Root { get; } = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "DrasaVan");

    /// <summary>The SQLite mail cache.</summary>
    public static string CacheDatabase => Path.Combine(Root, "cache.db");

    /// <summary>The configured accounts (JSON).</summary>
    public static string AccountsFile => Path.Combine(Root, "accounts.json");

    /// <summary>The key of the secret protector where Windows DPAPI is not there.</summary>
    public static string SecretKeyFile => Path.Combine(Root, "secret.key");
}
