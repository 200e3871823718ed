using System.Text.Json;

using Microsoft.Data.Sqlite;

using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;
using DrasaVan.Core.Screening;
using DrasaVan.Core.Threading;

namespace DrasaVan.Core.Cache;

/// <summary>
/// Opening and migrating the database, and the message, folder-state, body and rule queries.
/// </summary>
public sealed partial class SqliteMailCache
{
    /// <summary>Columns that <see cref="SchemaSql"/> lacks and the code reads or writes.</summary>
    private static readonly (string Table, string Column, string Definition)[] MigratedColumns =
    [
        ("folders", "name", "TEXT NOT NULL DEFAULT ''"),
        ("folders", "full_path", "TEXT NOT NULL DEFAULT ''"),
        ("folders", "kind", "INTEGER NOT NULL DEFAULT 0"),
        ("folders", "unread_count", "INTEGER NOT NULL DEFAULT 0"),
        ("folders", "total_count", "INTEGER NOT NULL DEFAULT 0"),
        ("messages", "text_body", "TEXT"),
        ("messages", "html_body", "TEXT"),
        ("messages", "attachments_json", "TEXT NOT NULL DEFAULT '[]'"),
        ("messages", "headers_fetched", "INTEGER NOT NULL DEFAULT 0"),
    ];

    /// <summary>The columns <see cref="ReadMessagesAsync"/> reads, in its order.</summary>
    private const string MessageColumns =
        "m.uid, f.folder_id, m.subject, m.from_name, m.from_addr, m.to_json, m.cc_json, m.bcc_json, m.date_utc, " +
        "m.is_read, m.is_flagged, m.in_reply_to, m.message_id, m.references_json, m.list_unsubscribe, " +
        "m.bulk_signals_json, m.mailer, m.content_type, m.reply_to, m.authentication_results_json, " +
        "m.attachment_risks_json, m.text_body, m.html_body, m.attachments_json";

    private const string FolderRowSql =
        "(SELECT id FROM folders WHERE account_id = @account AND folder_id = @folder)";

    /// <summary>The open connection; the cache must be initialised first.</summary>
    private SqliteConnection Require() =>
        _connection ?? throw new InvalidOperationException("The mail cache is not initialised.");

    public async partial Task InitializeAsync(CancellationToken cancellationToken)
    {
        await _ioLock.WaitAsync(cancellationToken);
        try
        {
            if (_connection is not null) return;
            var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = _dbPath, Pooling = false }.ToString());
            await connection.OpenAsync(cancellationToken);
            _connection = connection;
            await ExecuteAsync("PRAGMA foreign_keys = ON;", cancellationToken);
            await ExecuteAsync(SchemaSql, cancellationToken);
            await MigrateAsync(cancellationToken);
            await SetupFtsAsync(cancellationToken);
        }
        finally
        {
            _ioLock.Release();
        }
    }

    private async partial Task MigrateAsync(CancellationToken cancellationToken)
    {
        foreach (var (table, column, definition) in MigratedColumns)
        {
            using var info = Require().CreateCommand();
            info.CommandText = "SELECT COUNT(*) FROM pragma_table_info(@table) WHERE name = @column";
            info.Parameters.AddWithValue("@table", table);
            info.Parameters.AddWithValue("@column", column);
            if (Convert.ToInt64(await info.ExecuteScalarAsync(cancellationToken)) == 0)
                await ExecuteAsync($"ALTER TABLE {table} ADD COLUMN {column} {definition};", cancellationToken);
        }
        await ExecuteAsync($"PRAGMA user_version = {SchemaVersion};", cancellationToken);
    }

    private partial Task SetupFtsAsync(CancellationToken cancellationToken) => ExecuteAsync(FtsSql, cancellationToken);

    private async Task ExecuteAsync(string sql, CancellationToken cancellationToken)
    {
        using var cmd = Require().CreateCommand();
        cmd.CommandText = sql;
        await cmd.ExecuteNonQueryAsync(cancellationToken);
    }

    /// <summary>Runs <paramref name="work"/> on a new command under the lock.</summary>
    private async Task<T> WithCommandAsync<T>(string sql, Func<SqliteCommand, Task<T>> work, CancellationToken cancellationToken, string? accountId = null, string? folderId = null)
    {
        await _ioLock.WaitAsync(cancellationToken);
        try
        {
            using var cmd = Require().CreateCommand();
            cmd.CommandText = sql;
            if (accountId is not null) cmd.Parameters.AddWithValue("@account", accountId);
            if (folderId is not null) cmd.Parameters.AddWithValue("@folder", folderId);
            return await work(cmd);
        }
        finally
        {
            _ioLock.Release();
        }
    }

    private Task<int> NonQueryAsync(string sql, string accountId, string? folderId, CancellationToken cancellationToken, params (string Name, object? Value)[] parameters) =>
        WithCommandAsync(sql, cmd =>
        {
            foreach (var (name, value) in parameters) cmd.Parameters.AddWithValue(name, value ?? DBNull.Value);
            return cmd.ExecuteNonQueryAsync(cancellationToken);
        }, cancellationToken, accountId, folderId);

    private Task<IReadOnlyList<MailMessage>> QueryMessagesAsync(string where, string accountId, string? folderId, CancellationToken cancellationToken, params (string Name, object? Value)[] parameters) =>
        WithCommandAsync(
            $"SELECT {MessageColumns} FROM messages m JOIN folders f ON f.id = m.folder_row_id WHERE f.account_id = @account {where}",
            cmd =>
            {
                foreach (var (name, value) in parameters) cmd.Parameters.AddWithValue(name, value ?? DBNull.Value);
                return ReadMessagesAsync(cmd, cancellationToken);
            }, cancellationToken, accountId, folderId);

    private Task<IReadOnlyList<string>> QueryStringsAsync(string sql, string accountId, string folderId, CancellationToken cancellationToken, params (string Name, object? Value)[] parameters) =>
        WithCommandAsync<IReadOnlyList<string>>(sql, async cmd =>
        {
            foreach (var (name, value) in parameters) cmd.Parameters.AddWithValue(name, value ?? DBNull.Value);
            var list = new List<string>();
            using var reader = await cmd.ExecuteReaderAsync(cancellationToken);
            while (await reader.ReadAsync(cancellationToken)) list.Add(reader.GetString(0));
            return list;
        }, cancellationToken, accountId, folderId);

    public partial Task<FolderCacheState> GetFolderStateAsync(string accountId, string folderId, CancellationToken cancellationToken) =>
        WithCommandAsync("SELECT uid_validity, highest_uid FROM folders WHERE account_id = @account AND folder_id = @folder", async cmd =>
        {
            using var reader = await cmd.ExecuteReaderAsync(cancellationToken);
            return await reader.ReadAsync(cancellationToken)
                ? new FolderCacheState((uint)reader.GetInt64(0), (uint)reader.GetInt64(1))
                : new FolderCacheState(0, 0);
        }, cancellationToken, accountId, folderId);

    public partial Task SetFolderStateAsync(string accountId, string folderId, uint uidValidity, uint highestUid, CancellationToken cancellationToken) =>
        NonQueryAsync(
            "INSERT INTO folders (account_id, folder_id, uid_validity, highest_uid, updated_at) VALUES (@account, @folder, @validity, @highest, @now) " +
            "ON CONFLICT(account_id, folder_id) DO UPDATE SET uid_validity = excluded.uid_validity, highest_uid = excluded.highest_uid, updated_at = excluded.updated_at",
            accountId, folderId, cancellationToken,
            ("@validity", (long)uidValidity), ("@highest", (long)highestUid), ("@now", DateTimeOffset.UtcNow.ToUnixTimeSeconds()));

    public partial Task ClearFolderAsync(string accountId, string folderId, CancellationToken cancellationToken) =>
        NonQueryAsync($"DELETE FROM messages WHERE folder_row_id = {FolderRowSql}", accountId, folderId, cancellationToken);

    public partial Task<int> CountAsync(string accountId, string folderId, CancellationToken cancellationToken) =>
        WithCommandAsync($"SELECT COUNT(*) FROM messages WHERE folder_row_id = {FolderRowSql}",
            async cmd => Convert.ToInt32(await cmd.ExecuteScalarAsync(cancellationToken)), cancellationToken, accountId, folderId);

    public partial Task<IReadOnlyList<MailMessage>> GetMessagesAsync(string accountId, string folderId, int skip, int take, CancellationToken cancellationToken) =>
        QueryMessagesAsync("AND f.folder_id = @folder ORDER BY m.date_utc DESC, m.id DESC LIMIT @take OFFSET @skip",
            accountId, folderId, cancellationToken, ("@take", take), ("@skip", skip));

    public async partial Task UpsertMessagesAsync(string accountId, string folderId, IEnumerable<MailMessage> messages, CancellationToken cancellationToken)
    {
        await _ioLock.WaitAsync(cancellationToken);
        try
        {
            var connection = Require();
            using var transaction = (SqliteTransaction)await connection.BeginTransactionAsync(cancellationToken);
            using (var folder = connection.CreateCommand())
            {
                folder.Transaction = transaction;
                folder.CommandText = "INSERT OR IGNORE INTO folders (account_id, folder_id) VALUES (@account, @folder)";
                folder.Parameters.AddWithValue("@account", accountId);
                folder.Parameters.AddWithValue("@folder", folderId);
                await folder.ExecuteNonQueryAsync(cancellationToken);
            }

            using var cmd = connection.CreateCommand();
            cmd.Transaction = transaction;
            // Bodies already cached are kept when the new copy carries none.
            cmd.CommandText =
                "INSERT INTO messages (folder_row_id, uid, subject, from_name, from_addr, to_json, cc_json, bcc_json, date_utc, is_read, is_flagged, " +
                "in_reply_to, message_id, references_json, list_unsubscribe, bulk_signals_json, mailer, content_type, reply_to, " +
                "authentication_results_json, attachment_risks_json, text_body, html_body, attachments_json) " +
                $"VALUES ({FolderRowSql}, @uid, @subject, @from_name, @from_addr, @to, @cc, @bcc, @date, @read, @flagged, " +
                "@in_reply_to, @message_id, @references, @unsubscribe, @bulk, @mailer, @content_type, @reply_to, @auth, @attachment_risks, @text, @html, @attachments) " +
                "ON CONFLICT(folder_row_id, uid) DO UPDATE SET subject = excluded.subject, from_name = excluded.from_name, from_addr = excluded.from_addr, " +
                "to_json = excluded.to_json, cc_json = excluded.cc_json, bcc_json = excluded.bcc_json, date_utc = excluded.date_utc, " +
                "is_read = excluded.is_read, is_flagged = excluded.is_flagged, in_reply_to = excluded.in_reply_to, message_id = excluded.message_id, " +
                "references_json = excluded.references_json, list_unsubscribe = excluded.list_unsubscribe, bulk_signals_json = excluded.bulk_signals_json, " +
                "mailer = excluded.mailer, content_type = excluded.content_type, reply_to = excluded.reply_to, " +
                "authentication_results_json = excluded.authentication_results_json, attachment_risks_json = excluded.attachment_risks_json, " +
                "text_body = COALESCE(NULLIF(excluded.text_body, ''), text_body), html_body = COALESCE(NULLIF(excluded.html_body, ''), html_body), " +
                "attachments_json = CASE WHEN excluded.attachments_json = '[]' THEN attachments_json ELSE excluded.attachments_json END";
            foreach (var message in messages)
            {
                cmd.Parameters.Clear();
                cmd.Parameters.AddWithValue("@account", accountId);
                cmd.Parameters.AddWithValue("@folder", folderId);
                cmd.Parameters.AddWithValue("@uid", message.Id);
                cmd.Parameters.AddWithValue("@read", message.IsRead);
                cmd.Parameters.AddWithValue("@flagged", message.IsFlagged);
                cmd.Parameters.AddWithValue("@attachment_risks", JsonSerializer.Serialize(message.AttachmentRisks));
                cmd.Parameters.AddWithValue("@text", message.TextBody ?? string.Empty);
                cmd.Parameters.AddWithValue("@html", message.HtmlBody ?? string.Empty);
                cmd.Parameters.AddWithValue("@attachments", SerializeAttachments(
                    message.Attachments.Select(a => new CachedAttachmentMeta(a.FileName, a.ContentType, a.Size)).ToList()));
                AddHeaderParameters(cmd, message);
                await cmd.ExecuteNonQueryAsync(cancellationToken);
            }

            await transaction.CommitAsync(cancellationToken);
        }
        finally
        {
            _ioLock.Release();
        }
    }

    /// <summary>The header columns shared by <see cref="UpsertMessagesAsync"/> and <see cref="SetFetchedHeadersAsync"/>.</summary>
    private static void AddHeaderParameters(SqliteCommand cmd, MailMessage message)
    {
        cmd.Parameters.AddWithValue("@subject", message.Subject ?? string.Empty);
        cmd.Parameters.AddWithValue("@from_name", message.From?.Name ?? string.Empty);
        cmd.Parameters.AddWithValue("@from_addr", message.From?.Address ?? string.Empty);
        cmd.Parameters.AddWithValue("@to", SerializeAddresses(message.To));
        cmd.Parameters.AddWithValue("@cc", SerializeAddresses(message.Cc));
        cmd.Parameters.AddWithValue("@bcc", SerializeAddresses(message.Bcc));
        cmd.Parameters.AddWithValue("@date", message.Date.ToUnixTimeSeconds());
        cmd.Parameters.AddWithValue("@in_reply_to", (object?)message.InReplyTo ?? DBNull.Value);
        cmd.Parameters.AddWithValue("@message_id", (object?)message.MessageId ?? DBNull.Value);
        cmd.Parameters.AddWithValue("@references", JsonSerializer.Serialize(message.References ?? []));
        cmd.Parameters.AddWithValue("@unsubscribe", message.ListUnsubscribe ?? string.Empty);
        cmd.Parameters.AddWithValue("@bulk", message.BulkSignals is null ? DBNull.Value : JsonSerializer.Serialize(message.BulkSignals));
        cmd.Parameters.AddWithValue("@mailer", message.Mailer ?? string.Empty);
        cmd.Parameters.AddWithValue("@content_type", message.ContentType ?? string.Empty);
        cmd.Parameters.AddWithValue("@reply_to", message.ReplyTo ?? string.Empty);
        cmd.Parameters.AddWithValue("@auth", message.AuthenticationResults is null ? DBNull.Value : JsonSerializer.Serialize(message.AuthenticationResults));
    }

    /// <summary>The reverse of <see cref="DeserializeAddresses"/>: [name, address] pairs.</summary>
    private static string SerializeAddresses(IReadOnlyList<MailAddress>? addresses) =>
        JsonSerializer.Serialize((addresses ?? []).Select(a => new[] { a.Name ?? "", a.Address ?? "" }));

    public async partial Task<IReadOnlyList<MailMessage>> SearchMessagesAsync(string accountId, string folderId, string query, int limit, CancellationToken cancellationToken)
    {
        var match = BuildFtsQuery(query ?? string.Empty);
        // MATCH '' is an FTS5 syntax error, so a blank query finds nothing.
        if (match.Length == 0) return [];
        return await QueryMessagesAsync(
            "AND f.folder_id = @folder AND m.id IN (SELECT rowid FROM messages_fts WHERE messages_fts MATCH @match) ORDER BY m.date_utc DESC, m.id DESC LIMIT @limit",
            accountId, folderId, cancellationToken, ("@match", match), ("@limit", limit));
    }

    public partial Task<IReadOnlyList<MailFolder>> GetFoldersAsync(string accountId, CancellationToken cancellationToken) =>
        WithCommandAsync<IReadOnlyList<MailFolder>>(
            "SELECT folder_id, name, full_path, kind, unread_count, total_count FROM folders WHERE account_id = @account ORDER BY id",
            async cmd =>
            {
                var list = new List<MailFolder>();
                using var reader = await cmd.ExecuteReaderAsync(cancellationToken);
                while (await reader.ReadAsync(cancellationToken))
                {
                    list.Add(new MailFolder
                    {
                        Id = reader.GetString(0),
                        Name = reader.GetString(1),
                        FullPath = reader.GetString(2),
                        Kind = (MailFolderKind)reader.GetInt32(3),
                        UnreadCount = reader.GetInt32(4),
                        TotalCount = reader.GetInt32(5),
                    });
                }
                return list;
            }, cancellationToken, accountId);

    public partial Task<CachedMessageBody?> GetBodyAsync(string accountId, string folderId, string uid, CancellationToken cancellationToken) =>
        WithCommandAsync($"SELECT text_body, html_body, attachments_json FROM messages WHERE folder_row_id = {FolderRowSql} AND uid = @uid", async cmd =>
        {
            cmd.Parameters.AddWithValue("@uid", uid);
            using var reader = await cmd.ExecuteReaderAsync(cancellationToken);
            if (!await reader.ReadAsync(cancellationToken) || (reader.IsDBNull(0) && reader.IsDBNull(1))) return null;
            return (CachedMessageBody?)new CachedMessageBody(
                reader.IsDBNull(0) ? string.Empty : reader.GetString(0),
                reader.IsDBNull(1) ? string.Empty : reader.GetString(1),
                DeserializeAttachments(reader.GetString(2)));
        }, cancellationToken, accountId, folderId);

    public partial Task<string?> FindAccountIdAsync(string folderId, string uid, CancellationToken cancellationToken) =>
        WithCommandAsync(
            "SELECT f.account_id FROM messages m JOIN folders f ON f.id = m.folder_row_id WHERE f.folder_id = @folder AND m.uid = @uid LIMIT 1",
            async cmd =>
            {
                cmd.Parameters.AddWithValue("@uid", uid);
                return await cmd.ExecuteScalarAsync(cancellationToken) as string;
            }, cancellationToken, folderId: folderId);

    public partial Task<IReadOnlyList<string>> GetUidsMissingHeadersAsync(string accountId, string folderId, int limit, CancellationToken cancellationToken) =>
        QueryStringsAsync(
            $"SELECT uid FROM messages WHERE folder_row_id = {FolderRowSql} AND headers_fetched = 0 ORDER BY date_utc DESC LIMIT @limit",
            accountId, folderId, cancellationToken, ("@limit", limit));

    public partial Task SetBodyAsync(string accountId, string folderId, string uid, string textBody, string htmlBody, IReadOnlyList<CachedAttachmentMeta>? attachments, BodyRisks? bodyRisks, CancellationToken cancellationToken) =>
        NonQueryAsync(
            $"UPDATE messages SET text_body = @text, html_body = @html, attachments_json = @attachments, body_risks_json = @risks WHERE folder_row_id = {FolderRowSql} AND uid = @uid",
            accountId, folderId, cancellationToken,
            ("@uid", uid), ("@text", textBody ?? string.Empty), ("@html", htmlBody ?? string.Empty),
            ("@attachments", SerializeAttachments(attachments)), ("@risks", bodyRisks is null ? null : JsonSerializer.Serialize(bodyRisks)));

    public partial Task SetFetchedHeadersAsync(string accountId, string folderId, MailMessage message, CancellationToken cancellationToken) =>
        WithCommandAsync(
            "UPDATE messages SET subject = @subject, from_name = @from_name, from_addr = @from_addr, to_json = @to, cc_json = @cc, bcc_json = @bcc, " +
            "date_utc = @date, in_reply_to = @in_reply_to, message_id = @message_id, references_json = @references, list_unsubscribe = @unsubscribe, " +
            "bulk_signals_json = @bulk, mailer = @mailer, content_type = @content_type, reply_to = @reply_to, authentication_results_json = @auth, " +
            $"headers_fetched = 1 WHERE folder_row_id = {FolderRowSql} AND uid = @uid",
            cmd =>
            {
                cmd.Parameters.AddWithValue("@uid", message.Id);
                AddHeaderParameters(cmd, message);
                return cmd.ExecuteNonQueryAsync(cancellationToken);
            }, cancellationToken, accountId, folderId);

    public partial Task<IReadOnlyList<MailMessage>> GetRelatedMessagesAsync(string accountId, IReadOnlyCollection<string> messageIds, int limit, CancellationToken cancellationToken) =>
        QueryMessagesAsync(
            "AND (m.message_id IN (SELECT value FROM json_each(@ids)) OR m.in_reply_to IN (SELECT value FROM json_each(@ids)) " +
            "OR EXISTS (SELECT 1 FROM json_each(COALESCE(m.references_json, '[]')) r WHERE r.value IN (SELECT value FROM json_each(@ids)))) " +
            "ORDER BY m.date_utc DESC, m.id DESC LIMIT @limit",
            accountId, null, cancellationToken, ("@ids", JsonSerializer.Serialize(messageIds)), ("@limit", limit));

    public partial Task<IReadOnlyList<MailMessage>> GetMessagesBySubjectAsync(string accountId, string subjectCore, int limit, CancellationToken cancellationToken) =>
        QueryMessagesAsync("AND m.subject LIKE '%' || @subject || '%' ESCAPE '\\' ORDER BY m.date_utc DESC, m.id DESC LIMIT @limit",
            accountId, null, cancellationToken, ("@subject", EscapeLike(subjectCore ?? string.Empty)), ("@limit", limit));

    public partial Task<IReadOnlyList<MailMessage>> GetMessagesSinceAsync(string accountId, IReadOnlyCollection<MailFolderKind> kinds, DateTimeOffset since, int limit, CancellationToken cancellationToken) =>
        QueryMessagesAsync("AND f.kind IN (SELECT value FROM json_each(@kinds)) AND m.date_utc >= @since ORDER BY m.date_utc DESC, m.id DESC LIMIT @limit",
            accountId, null, cancellationToken,
            ("@kinds", JsonSerializer.Serialize(kinds.Select(k => (int)k))), ("@since", since.ToUnixTimeSeconds()), ("@limit", limit));

    public async partial Task<IReadOnlyList<MailMessage>> GetMessagesByParticipantAsync(string accountId, MailParticipantFilter filter, int limit, CancellationToken cancellationToken)
    {
        // The LIKE only narrows the rows; the filter decides on each participant.
        var coarse = await QueryMessagesAsync(
            "AND (m.from_addr LIKE '%' || @needle || '%' ESCAPE '\\' OR m.to_json LIKE '%' || @needle || '%' ESCAPE '\\' OR m.cc_json LIKE '%' || @needle || '%' ESCAPE '\\') " +
            "ORDER BY m.date_utc DESC, m.id DESC",
            accountId, null, cancellationToken, ("@needle", EscapeLike(filter.CoarseNeedle())));
        return coarse.Where(filter.MatchesAnyParticipant).Take(limit).ToList();
    }

    private static async partial Task<IReadOnlyList<MailMessage>> ReadMessagesAsync(SqliteCommand cmd, CancellationToken cancellationToken)
    {
        string Text(SqliteDataReader r, int i) => r.IsDBNull(i) ? string.Empty : r.GetString(i);
        T? Json<T>(SqliteDataReader r, int i) where T : class
        {
            try { return r.IsDBNull(i) ? null : JsonSerializer.Deserialize<T>(r.GetString(i)); }
            catch (JsonException) { return null; }
        }

        var list = new List<MailMessage>();
        using var reader = await cmd.ExecuteReaderAsync(cancellationToken);
        while (await reader.ReadAsync(cancellationToken))
        {
            list.Add(new MailMessage
            {
                Id = reader.GetString(0),
                FolderId = reader.GetString(1),
                Subject = Text(reader, 2),
                From = new MailAddress { Name = Text(reader, 3), Address = Text(reader, 4) },
                To = DeserializeAddresses(Text(reader, 5)),
                Cc = DeserializeAddresses(Text(reader, 6)),
                Bcc = DeserializeAddresses(Text(reader, 7)),
                Date = DateTimeOffset.FromUnixTimeSeconds(reader.GetInt64(8)),
                IsRead = reader.GetBoolean(9),
                IsFlagged = reader.GetBoolean(10),
                InReplyTo = reader.IsDBNull(11) ? null : reader.GetString(11),
                MessageId = reader.IsDBNull(12) ? null : reader.GetString(12),
                References = Json<string[]>(reader, 13) ?? [],
                ListUnsubscribe = Text(reader, 14),
                BulkSignals = Json<BulkSignals>(reader, 15),
                Mailer = Text(reader, 16),
                ContentType = Text(reader, 17),
                ReplyTo = Text(reader, 18),
                AuthenticationResults = Json<AuthenticationResults>(reader, 19),
                AttachmentRisks = DeserializeAttachmentRisks(Text(reader, 20)),
                TextBody = Text(reader, 21),
                HtmlBody = Text(reader, 22),
                Attachments = DeserializeAttachments(Text(reader, 23))
                    .Select(a => new MailAttachment { FileName = a.FileName, ContentType = a.ContentType, Size = a.Size }).ToList(),
            });
        }
        return list;
    }

    public Task<IReadOnlyList<string>> GetUnreadUidsAsync(string accountId, string folderId, CancellationToken cancellationToken = default) =>
        QueryStringsAsync($"SELECT uid FROM messages WHERE folder_row_id = {FolderRowSql} AND is_read = 0", accountId, folderId, cancellationToken);

    public async Task<IReadOnlyCollection<string>> GetKnownUidsAsync(string accountId, string folderId, IReadOnlyCollection<string> uids, CancellationToken cancellationToken = default) =>
        new HashSet<string>(await QueryStringsAsync(
            $"SELECT uid FROM messages WHERE folder_row_id = {FolderRowSql} AND uid IN (SELECT value FROM json_each(@uids))",
            accountId, folderId, cancellationToken, ("@uids", JsonSerializer.Serialize(uids))), StringComparer.Ordinal);

    public Task UpdateFlagsAsync(string accountId, string folderId, string uid, bool isRead, bool isFlagged, CancellationToken cancellationToken = default) =>
        NonQueryAsync($"UPDATE messages SET is_read = @read, is_flagged = @flagged WHERE folder_row_id = {FolderRowSql} AND uid = @uid",
            accountId, folderId, cancellationToken, ("@uid", uid), ("@read", isRead), ("@flagged", isFlagged));

    public Task UpdateAllFlagsAsync(string accountId, string folderId, bool isRead, CancellationToken cancellationToken = default) =>
        NonQueryAsync($"UPDATE messages SET is_read = @read WHERE folder_row_id = {FolderRowSql} AND is_read <> @read",
            accountId, folderId, cancellationToken, ("@read", isRead));

    public Task DeleteMessageAsync(string accountId, string folderId, string uid, CancellationToken cancellationToken = default) =>
        NonQueryAsync($"DELETE FROM messages WHERE folder_row_id = {FolderRowSql} AND uid = @uid",
            accountId, folderId, cancellationToken, ("@uid", uid));

    /// <summary>The account's rules, newest first; a kind this build does not know is skipped.</summary>
    public Task<IReadOnlyList<ExcludedRule>> GetExcludedRulesAsync(string accountId, CancellationToken cancellationToken = default) =>
        WithCommandAsync<IReadOnlyList<ExcludedRule>>(
            "SELECT kind, value FROM excluded_rule WHERE account_id = @account ORDER BY excluded_at_utc DESC, value",
            async cmd =>
            {
                var list = new List<ExcludedRule>();
                using var reader = await cmd.ExecuteReaderAsync(cancellationToken);
                while (await reader.ReadAsync(cancellationToken))
                {
                    if (Enum.TryParse<ExcludedRuleKind>(reader.GetString(0), out var kind))
                        list.Add(new ExcludedRule(kind, reader.GetString(1)));
                }
                return list;
            }, cancellationToken, accountId);

    public Task RemoveExcludedRuleAsync(string accountId, ExcludedRule rule, CancellationToken cancellationToken = default) =>
        NonQueryAsync("DELETE FROM excluded_rule WHERE account_id = @account AND kind = @kind AND value = @value",
            accountId, null, cancellationToken, ("@kind", rule.Kind.ToString()), ("@value", rule.Value));

    /// <summary>The settle and snooze marks of the account's threads (<see cref="UpdateThreadStateAsync"/>).</summary>
    public Task<IReadOnlyList<ThreadPin>> GetThreadPinsAsync(string accountId, CancellationToken cancellationToken = default) =>
        WithCommandAsync<IReadOnlyList<ThreadPin>>(
            "SELECT thread_root_id, settled_at_utc, snoozed_until_utc FROM thread_pin WHERE account_id = @account",
            async cmd =>
            {
                var list = new List<ThreadPin>();
                using var reader = await cmd.ExecuteReaderAsync(cancellationToken);
                while (await reader.ReadAsync(cancellationToken))
                {
                    list.Add(new ThreadPin(
                        reader.GetString(0),
                        reader.IsDBNull(1) ? null : DateTimeOffset.FromUnixTimeSeconds(reader.GetInt64(1)),
                        reader.IsDBNull(2) ? null : DateTimeOffset.FromUnixTimeSeconds(reader.GetInt64(2))));
                }
                return list;
            }, cancellationToken, accountId);
}
