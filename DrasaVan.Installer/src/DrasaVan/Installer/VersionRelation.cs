namespace DrasaVan.Installer;

/// <summary>
/// How a version named in a license relates to what the installer can actually provide. Kept separate from
/// try/catch so these outcomes cannot be confused with "this license is invalid".
/// </summary>
public enum VersionRelation
{
    /// <summary>The license names a version this build is newer than.</summary>
    Newer,

    /// <summary>The license names exactly this build.</summary>
    Same,

    /// <summary>The license names an older version than this build.</summary>
    Older,

    /// <summary>One of the two versions did not parse; picking a side would be a guess.</summary>
    Unknown,
}
