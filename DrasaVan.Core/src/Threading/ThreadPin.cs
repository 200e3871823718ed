namespace DrasaVan.Core.Threading;

/// <summary>
/// Durable, thread-scoped user intent.  This record stores only exact decisions
/// made by the user; absence of a pin means the thread follows its live state.
/// </summary>
public sealed record ThreadPin(
    string ThreadRootId,
    DateTimeOffset? SettledAtUtc,
    DateTimeOffset? SnoozedUntilUtc
) {
    /// <summary>True when the user explicitly settled the thread.</summary>
    public bool IsSettled =>
        SettledAtUtc.HasValue;

    /// <summary>
    /// True only when a future snooze boundary has not yet been reached.
    /// </summary>
    public bool IsSnoozedAt(DateTimeOffset nowUtc) {
        // The snooze ends exactly at its boundary: when nowUtc equals SnoozedUntilUtc, the thread
        // counts as no longer snoozed.
        return SnoozedUntilUtc is DateTimeOffset until && until > nowUtc;
    }
}
