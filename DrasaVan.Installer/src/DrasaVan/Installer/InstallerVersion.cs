using System.Reflection;

namespace DrasaVan.Installer;

/// <summary>
/// Comparison between the installer version and an installed DrasaVan IDE version.
/// </summary>
public enum VersionRelation
{
    Same,
    Newer,
    Older,
    Unknown,
}

/// <summary>
/// The version of the running installer.
/// Derives from the build-time <see cref="AssemblyInformationalVersionAttribute"/>
/// — there is no hardcoded version constant. If the attribute is missing, the
/// fallback <see cref="Fallback"/> applies.
/// </summary>
public static class InstallerVersion
{
    /// <summary>
    /// Used when the informational version attribute is missing or blank.
    /// </summary>
    private const string Fallback = "0.1.0";

    /// <summary>
    /// The version of the running installer — <see cref="AssemblyInformationalVersionAttribute"/>,
    /// without build metadata after <c>+</c>.
    /// </summary>
    public static string Current { get; } = Resolve();

    /// <summary>
    /// Compares the installer version with the installed version; <see cref="VersionRelation.Unknown"/>
    /// if either cannot be parsed.
    /// </summary>
    public static VersionRelation CompareWithInstalled(string installedVersion)
    {
        // Pre-release suffixes are removed first, because System.Version cannot parse values such
        // as "1.2.0-beta".
        if (!System.Version.TryParse(Core(Current), out var installer))
        {
            return VersionRelation.Unknown;
        }

        // Null, blank or malformed installed values end up here as Unknown instead of throwing.
        if (!System.Version.TryParse(Core(installedVersion), out var installed))
        {
            return VersionRelation.Unknown;
        }

        // Example: installer 1.3.0 against installed 1.2.5 gives Newer. Since only the core part
        // is compared, "1.2.0-rc" and "1.2.0" count as Same.
        return installer.CompareTo(installed) switch
        {
            > 0 => VersionRelation.Newer,
            < 0 => VersionRelation.Older,
            _ => VersionRelation.Same,
        };
    }

    private static string Resolve()
    {
        var attribute = typeof(InstallerVersion).Assembly
            .GetCustomAttribute<AssemblyInformationalVersionAttribute>();

        if (string.IsNullOrWhiteSpace(attribute?.InformationalVersion))
        {
            return Fallback;
        }

        // Build metadata is dropped, so "1.2.0+abc" becomes "1.2.0".
        var plusIndex = attribute.InformationalVersion.IndexOf('+');

        return plusIndex < 0
            ? attribute.InformationalVersion
            : attribute.InformationalVersion[..plusIndex];
    }

    /// <summary>
    /// Core part (<c>major.minor.build</c>) without pre-release suffix.
    /// </summary>
    internal static string? Core(string? value)
    {
        if (string.IsNullOrWhiteSpace(value))
        {
            return null;
        }

        // Cuts at the first dash, so "1.2.0-beta.1" becomes "1.2.0"; a value without a dash is
        // returned unchanged.
        var dashIndex = value.IndexOf('-');

        return dashIndex < 0 ? value : value[..dashIndex];
    }
}
