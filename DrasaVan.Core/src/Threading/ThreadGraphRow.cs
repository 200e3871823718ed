namespace DrasaVan.Core.Threading;

/// <summary>One row of a <see cref="ThreadGraphLayout"/>: where a node sits and which lanes pass it.</summary>
public sealed class ThreadGraphRow
{
    public required MailThreadNode Node { get; init; }

    /// <summary>The lane the node is drawn in.</summary>
    public int Lane { get; init; }

    /// <summary>The lane of the node's parent, or null when it has none above it.</summary>
    public int? ParentLane { get; init; }

    public string PayloadHash { get; init; } = string.Empty;

    /// <summary>Lanes open before this row.</summary>
    public IReadOnlyList<int> BranchLanes { get; init; } = [];

    /// <summary>Lanes open after this row.</summary>
    public IReadOnlyList<int> ActiveLanes { get; init; } = [];

    /// <summary>True when the node opened a lane of its own beside its parent's.</summary>
    public bool IsFork { get; init; }

    /// <summary>Lanes merged into this row's lane (newest-first layouts only).</summary>
    public IReadOnlyList<int> DuplicateLanes { get; init; } = [];
}
