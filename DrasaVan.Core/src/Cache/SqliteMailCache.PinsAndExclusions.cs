/*
 * Stores per-thread settled and snoozed flags and each account's list of excluded rules in SQLite.
 * Every method takes _connectionLock, opens its own connection from CreateConnection, runs its
 * statements, and releases the lock in a finally, so calls on one instance run one at a time. A
 * SqliteException is absorbed: reads return whatever they had collected, and writes silently do
 * nothing. Settle and snooze writes go through one upsert that replaces only the chosen flag pair.
 * It then deletes the row if every flag is off, so a missing row means all flags are at their
 * defaults.
 */
using Microsoft.Data.Sqlite;

using DrasaVan.Core.Threading;

namespace DrasaVan.Core.Cache;

/// <summary>
/// Per-thread flags (Pin, Settled, Snoozed) and the routing-rules-as-exclusions list.
/// </summary>
public partial class SqliteMailCache
{
    /// <summary>
    /// Returns flags keyed by thread root id, only for threads that have a row. Ids with no row are
    /// absent from the dictionary, and callers treat them as default.
    /// </summary>
    public async Task<IReadOnlyDictionary<string, ThreadPin>> GetThreadPinsAsync(
        string accountId,
        IReadOnlyCollection<string> threadRootIds,
        CancellationToken cancellationToken = default)
    {
        // Empty ids and duplicates are dropped before placeholders are built. If nothing is left,
        // an empty map is returned without touching the database.
        var threadIds = threadRootIds.Where(id => !string.IsNullOrEmpty(id)).Distinct().ToArray();
        if (threadIds.Length == 0)
        {
            return new Dictionary<string, ThreadPin>(StringComparer.Ordinal);
        }

        var result = new Dictionary<string, ThreadPin>(StringComparer.Ordinal);
        try
        {
            // Cancellation raises OperationCanceledException, which the SqliteException catch does
            // not handle, so it reaches the caller. If the wait itself fails, the inner finally is
            // never entered, so no unheld lock is released.
            await _connectionLock.WaitAsync(cancellationToken);
            try
            {
                await using var connection = CreateConnection();
                await connection.OpenAsync(cancellationToken);

                // Each chunk binds at most 801 parameters, counting @accountId, which is below
                // SQLite's long-standing default limit of 999. For example, 2000 ids run as three
                // queries of 800, 800 and 400.
                const int batchSize = 800;
                foreach (var batch in threadIds.Chunk(batchSize))
                {
                    // Placeholders are numbered within each chunk, e.g. a three-id chunk gives
                    // "@thread0, @thread1, @thread2". Each id is bound as a parameter, not spliced
                    // into the SQL.
                    var inClause = string.Join(", ", batch.Select((_, i) => $"@thread{i}"));
                    await using var command = connection.CreateCommand();
                    command.CommandText = $"""
                        SELECT ThreadRootId, IsPinned, IsSettled, SettledAtUtc, IsSnoozed, SnoozedUntilUtc
                        FROM ThreadPins
                        WHERE AccountId = @accountId AND ThreadRootId IN ({inClause});
                        """;
                    command.Parameters.AddWithValue("@accountId", accountId);
                    for (var i = 0; i < batch.Length; i++)
                    {
                        command.Parameters.AddWithValue($"@thread{i}", batch[i]);
                    }

                    await using var reader = await command.ExecuteReaderAsync(cancellationToken);
                    while (await reader.ReadAsync(cancellationToken))
                    {
                        var threadId = reader.GetString(0);
                        // A flag is true only when its column holds exactly 1. Timestamps are
                        // stored as round-trip "O" strings, and an unparseable one becomes null
                        // instead of failing the read.
                        var pin = new ThreadPin(
                            IsPinned: reader.GetInt32(1) == 1,
                            IsSettled: reader.GetInt32(2) == 1,
                            SettledAtUtc: reader.IsDBNull(3)
                                ? null
                                : DateTimeOffset.TryParse(reader.GetString(3), out var settledAt)
                                    ? settledAt
                                    : null,
                            IsSnoozed: reader.GetInt32(4) == 1,
                            SnoozedUntilUtc: reader.IsDBNull(5)
                                ? null
                                : DateTimeOffset.TryParse(reader.GetString(5), out var snoozedUntil)
                                    ? snoozedUntil
                                    : null);
                        result[threadId] = pin;
                    }
                }
            }
            finally
            {
                _connectionLock.Release();
            }
        }
        catch (SqliteException)
        {
            // Soft-fail; callers treat absent rows as default flags.
        }

        // If a SqliteException occurs mid-way, rows already read from earlier chunks are still
        // returned.
        return result;
    }

    /// <summary>
    /// A non-null settledAtUtc marks the thread settled at that time. Null clears both the settled
    /// flag and its time, and snooze state is left as it was.
    /// </summary>
    public Task SetThreadSettledAsync(
        string accountId,
        string threadRootId,
        DateTimeOffset? settledAtUtc,
        CancellationToken cancellationToken = default)
        => UpdateThreadPinAsync(accountId, threadRootId, cancellationToken,
            replaceSettled: true, newSettled: settledAtUtc,
            replaceSnoozed: false, newSnoozed: null);

    /// <summary>
    /// A non-null snoozedUntilUtc snoozes the thread until that time. Null clears the snooze, and
    /// settled state is left as it was.
    /// </summary>
    public Task SetThreadSnoozedAsync(
        string accountId,
        string threadRootId,
        DateTimeOffset? snoozedUntilUtc,
        CancellationToken cancellationToken = default)
        => UpdateThreadPinAsync(accountId, threadRootId, cancellationToken,
            replaceSettled: false, newSettled: null,
            replaceSnoozed: true, newSnoozed: snoozedUntilUtc);

    private async Task UpdateThreadPinAsync(
        string accountId,
        string threadRootId,
        CancellationToken cancellationToken,
        bool replaceSettled,
        DateTimeOffset? newSettled,
        bool replaceSnoozed,
        DateTimeOffset? newSnoozed)
    {
        // An empty or null id is ignored without taking the lock.
        if (string.IsNullOrEmpty(threadRootId))
        {
            return;
        }

        try
        {
            await _connectionLock.WaitAsync(cancellationToken);
            try
            {
                await using var connection = CreateConnection();
                await connection.OpenAsync(cancellationToken);
                await using var command = connection.CreateCommand();

                // A row exists when at least one flag is non-default. Avoid stranding
                // a "no-op row" forever when the user clears one of Pin/Settled/Snoozed
                // while leaving the others alone — DELETE the row instead so the cache
                // doesn't accumulate tombstones for active threads.
                command.CommandText = """
                    INSERT INTO ThreadPins (
                        AccountId, ThreadRootId,
                        IsPinned, IsSettled, SettledAtUtc, IsSnoozed, SnoozedUntilUtc)
                    VALUES (@accountId, @threadRootId, 0,
                        @isSettled, @settledAt,
                        @isSnoozed, @snoozedUntil)
                    ON CONFLICT(AccountId, ThreadRootId) DO UPDATE SET
                        IsSettled = CASE WHEN @replaceSettled = 1 THEN @isSettled ELSE IsSettled END,
                        SettledAtUtc = CASE WHEN @replaceSettled = 1 THEN @settledAt ELSE SettledAtUtc END,
                        IsSnoozed = CASE WHEN @replaceSnoozed = 1 THEN @isSnoozed ELSE IsSnoozed END,
                        SnoozedUntilUtc = CASE WHEN @replaceSnoozed = 1 THEN @snoozedUntil ELSE SnoozedUntilUtc END;
                    """;
                // On an existing row, the CASE expressions keep IsPinned and the pair not being
                // replaced. On a new row, both pairs come from the parameters. The pair not being
                // replaced is written as 0 and NULL, because the wrappers pass null for it.
                command.Parameters.AddWithValue("@accountId", accountId);
                command.Parameters.AddWithValue("@threadRootId", threadRootId);
                command.Parameters.AddWithValue("@replaceSettled", replaceSettled ? 1 : 0);
                // The flag is derived from whether a time was given. For example,
                // SetThreadSettledAsync with null writes IsSettled 0 and SettledAtUtc NULL.
                command.Parameters.AddWithValue("@isSettled", newSettled is not null ? 1 : 0);
                // The cast to object? lets ?? fall back to DBNull.Value, which is how a SQL NULL
                // is bound.
                command.Parameters.AddWithValue("@settledAt", (object?)newSettled?.ToString("O") ?? DBNull.Value);
                command.Parameters.AddWithValue("@replaceSnoozed", replaceSnoozed ? 1 : 0);
                command.Parameters.AddWithValue("@isSnoozed", newSnoozed is not null ? 1 : 0);
                command.Parameters.AddWithValue("@snoozedUntil", (object?)newSnoozed?.ToString("O") ?? DBNull.Value);
                await command.ExecuteNonQueryAsync(cancellationToken);

                // The INSERT above with IsPinned = 0, IsSettled = 0, IsSnoozed = 0 leaves
                // an all-default row. Drop it so the next reader doesn't have to filter.
                await using var cleanup = connection.CreateCommand();
                // The upsert and this DELETE are separate statements with no transaction around
                // them; only the lock keeps them together. For example, clearing the settled flag
                // on a thread that is neither pinned nor snoozed leaves an all-zero row, which
                // this statement removes.
                cleanup.CommandText = """
                    DELETE FROM ThreadPins
                    WHERE AccountId = @accountId AND ThreadRootId = @threadRootId
                      AND IsPinned = 0 AND IsSettled = 0 AND IsSnoozed = 0;
                    """;
                cleanup.Parameters.AddWithValue("@accountId", accountId);
                cleanup.Parameters.AddWithValue("@threadRootId", threadRootId);
                await cleanup.ExecuteNonQueryAsync(cancellationToken);
            }
            finally
            {
                _connectionLock.Release();
            }
        }
        catch (SqliteException)
        {
            // Soft-fail.
        }
    }

    /// <summary>
    /// Returns every excluded rule stored for the account. On a SqliteException, it returns the
    /// rules read up to that point, possibly none.
    /// </summary>
    public async Task<IReadOnlyList<ExcludedRule>> GetExcludedRulesAsync(
        string accountId,
        CancellationToken cancellationToken = default)
    {
        var list = new List<ExcludedRule>();
        try
        {
            await _connectionLock.WaitAsync(cancellationToken);
            try
            {
                await using var connection = CreateConnection();
                await connection.OpenAsync(cancellationToken);
                await using var command = connection.CreateCommand();
                command.CommandText = """
                    SELECT RuleId, Type
                    FROM ExcludedRules
                    WHERE AccountId = @accountId;
                    """;
                command.Parameters.AddWithValue("@accountId", accountId);
                await using var reader = await command.ExecuteReaderAsync(cancellationToken);
                while (await reader.ReadAsync(cancellationToken))
                {
                    list.Add(new ExcludedRule(reader.GetString(0), reader.GetString(1)));
                }
            }
            finally
            {
                _connectionLock.Release();
            }
        }
        catch (SqliteException)
        {
            // Empty list is the right default for callers.
        }
        return list;
    }

    /// <summary>
    /// Upserts by (AccountId, RuleId). Adding the same rule again overwrites its Type and
    /// ExcludedAtUtc rather than adding a second row.
    /// </summary>
    public async Task AddExcludedRuleAsync(
        string accountId,
        ExcludedRule rule,
        DateTimeOffset excludedAtUtc,
        CancellationToken cancellationToken = default)
    {
        // A rule with an empty RuleId is ignored.
        if (string.IsNullOrEmpty(rule.RuleId))
        {
            return;
        }

        try
        {
            await _connectionLock.WaitAsync(cancellationToken);
            try
            {
                await using var connection = CreateConnection();
                await connection.OpenAsync(cancellationToken);
                await using var command = connection.CreateCommand();
                // One command object runs BEGIN, the insert and COMMIT in turn by changing its
                // CommandText.
                command.CommandText = "BEGIN TRANSACTION;";
                await command.ExecuteNonQueryAsync(cancellationToken);

                try
                {
                    // In the conflict branch, "excluded" is SQLite's name for the row that was
                    // proposed for insertion. It does not refer to the ExcludedRules table.
                    command.CommandText = """
                        INSERT INTO ExcludedRules (AccountId, RuleId, Type, ExcludedAtUtc)
                        VALUES (@accountId, @ruleId, @type, @excludedAt)
                        ON CONFLICT(AccountId, RuleId) DO UPDATE SET
                            Type = excluded.Type,
                            ExcludedAtUtc = excluded.ExcludedAtUtc;
                        """;
                    command.Parameters.AddWithValue("@accountId", accountId);
                    command.Parameters.AddWithValue("@ruleId", rule.RuleId);
                    command.Parameters.AddWithValue("@type", rule.Type);
                    // Stored as a round-trip "O" string, the same format used for the thread
                    // timestamps.
                    command.Parameters.AddWithValue("@excludedAt", excludedAtUtc.ToString("O"));
                    await command.ExecuteNonQueryAsync(cancellationToken);

                    command.CommandText = "COMMIT";
                    await command.ExecuteNonQueryAsync(cancellationToken);
                }
                catch
                {
                    // On any failure, a ROLLBACK is attempted and any error from it is ignored.
                    // The original exception is then rethrown, and the outer catch absorbs it only
                    // if it is a SqliteException.
                    command.CommandText = "ROLLBACK";
                    try { await command.ExecuteNonQueryAsync(cancellationToken); } catch { }
                    throw;
                }
            }
            finally
            {
                _connectionLock.Release();
            }
        }
        catch (SqliteException)
        {
            // Exclusion not persisted; caller may retry or treat as best effort.
        }
    }

    /// <summary>
    /// Deletes by (AccountId, RuleId) only, so rule.Type is not matched. Removing a rule that is
    /// not stored changes nothing.
    /// </summary>
    public async Task RemoveExcludedRuleAsync(
        string accountId,
        ExcludedRule rule,
        CancellationToken cancellationToken = default)
    {
        // A rule with an empty RuleId is ignored without taking the lock.
        if (string.IsNullOrEmpty(rule.RuleId))
        {
            return;
        }

        try
        {
            await _connectionLock.WaitAsync(cancellationToken);
            try
            {
                await using var connection = CreateConnection();
                await connection.OpenAsync(cancellationToken);
                await using var command = connection.CreateCommand();
                command.CommandText = """
                    DELETE FROM ExcludedRules
                    WHERE AccountId = @accountId
                      AND RuleId   = @ruleId;
                    """;
                command.Parameters.AddWithValue("@accountId", accountId);
                command.Parameters.AddWithValue("@ruleId", rule.RuleId);
                await command.ExecuteNonQueryAsync(cancellationToken);
            }
            finally
            {
                _connectionLock.Release();
            }
        }
        catch (SqliteException)
        {
            // Empty caches treat exclusion removal as a no-op.
        }
    }
}
