namespace DrasaVan.Core.Threading;

/// <summary>
/// Settings for threading, with a shared default instance.
/// </summary>
public sealed class ThreadingOptions
{
    /// <summary>Shared instance holding the default values.</summary>
    public static ThreadingOptions Default { get; } = new();

    /// <summary>First switch; on by default.</summary>
    public bool MergeBySubject { get; init; } = true;

    /// <summary>Numeric limit; 4 by default.</summary>
    public int MaxPrefixDepth { get; init; } = 4;

    /// <summary>Second switch; on by default.</summary>
    public bool FoldLookalikeGlyphs { get; init; } = true;
}
