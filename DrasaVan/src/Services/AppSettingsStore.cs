using System.IO;

namespace DrasaVan.Services;

/// <summary>What a From rule matches in a recipient: the whole address or its domain.</summary>
public enum FromRuleKeyKind
{
    Address,
    Domain,
}

/// <summary>Send from <paramref name="AccountId"/> when a recipient matches <paramref name="Key"/>.</summary>
public sealed record FromRule(FromRuleKeyKind KeyKind, string Key, string AccountId);

/// <summary>The program's preferences as they are saved.</summary>
public sealed class AppSettings
{
    public AppTheme Theme { get; set; } = AppTheme.Light;

    /// <summary>Null follows the system's language.</summary>
    public AppLanguage? Language { get; set; }

    /// <summary>Where the update check asks for the latest version; empty turns the check off.</summary>
    public string UpdateFeedUrl { get; set; } = string.Empty;

    public List<FromRule> FromRules { get; set; } = [];
}

/// <summary>Keeps <see cref="AppSettings"/> in one JSON file; a missing file gives the defaults.</summary>
public sealed class AppSettingsStore : IAppSettingsStore
{
    private readonly string _path;

    public AppSettingsStore(string? path = null)
    {
        _path = path ?? Path.Combine(Paths.Root, "settings.json");
    }

    public AppSettings Load() => JsonFile.Read<AppSettings>(_path) ?? new AppSettings();

    public void Save(AppSettings settings) => JsonFile.Write(_path, settings);

    /// <summary>Loads, changes and saves in one step.</summary>
    public void Update(Action<AppSettings> change)
    {
        var settings = Load();
        change(settings);
        Save(settings);
    }
}
