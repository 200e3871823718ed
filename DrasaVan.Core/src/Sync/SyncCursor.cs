namespace DrasaVan.Core.Sync;

/// <summary>Works out the highest UID a folder sync may record as seen.</summary>
public static class SyncCursor
{
    /// <summary>
    /// The highest fetched UID, else <paramref name="fallback"/> (the mailbox top). Unless the
    /// folder was invalidated, the cursor never moves below <paramref name="previousUid"/>.
    /// </summary>
    public static uint ResolveHighestSeen(uint previousUid, uint fallback, IReadOnlyCollection<uint> fetchedUids, bool isInvalidated)
    {
        var top = fetchedUids.Count > 0 ? fetchedUids.Max() : fallback;
        return isInvalidated ? top : Math.Max(previousUid, top);
    }
}
