/*
 * Declares the SQLite-backed mail cache: its connection state, the schema and full-text setup
 * scripts, the signatures of its asynchronous operations, and two static helpers that reshape user
 * text for SQL. All operations share one nullable connection field and a one-slot semaphore.
 * Folders are keyed by account and folder id. Each message row points at its folder row's internal
 * id, so message lookups resolve the folder row first. Search runs against a trigram FTS5 table
 * that triggers keep in step with messages, and BuildFtsQuery turns free text into the match
 * expression for it.
 */
using Markdig;

using Microsoft.Data.Sqlite;

using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;
using DrasaVan.Core.Screening;

using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using System.Threading;
using System.Threading.Tasks;

using ZLinq;

using ZString = Cysharp.Text.ZString;

namespace DrasaVan.Core.Cache;

/// <summary>
/// <see cref="IMailCache"/> の SQLite 実装。
/// 同期 ADO.NET 呼び出しは <see cref="SemaphoreSlim"/> で直列化する。
/// </summary>
public sealed partial class SqliteMailCache : IMailCache, IAsyncDisposable {
    private readonly string _dbPath;
    /// <summary>
    /// Initial and maximum count are both 1, so at most one caller holds the lock at any moment and
    /// a second waiter blocks until Release is called.
    /// </summary>
    private readonly SemaphoreSlim _ioLock = new(1, 1);
    /// <summary>
    /// Starts out null because the constructor only records the path and opens nothing.
    /// </summary>
    private SqliteConnection? _connection;

    private static readonly string[] TableNames;

    /// <summary>
    /// Every statement uses IF NOT EXISTS, so the script can run against an existing file without
    /// error. UNIQUE(account_id, folder_id) gives one folder row per pair, and
    /// UNIQUE(folder_row_id, uid) gives one message per uid within a folder row. ON DELETE CASCADE
    /// drops a folder's messages with it, but SQLite enforces that only while foreign keys are
    /// enabled on the connection. The date index matches per-folder, newest-first listing.
    /// </summary>
    private const string SchemaSql = "\r\nCREATE TABLE IF NOT EXISTS folders (\r\n  id INTEGER PRIMARY KEY AUTOINCREMENT,\r\n  account_id TEXT NOT NULL,\r\n  folder_id TEXT NOT NULL,\r\n  uid_validity INTEGER NOT NULL DEFAULT 0,\r\n  highest_uid INTEGER NOT NULL DEFAULT 0,\r\n  updated_at INTEGER NOT NULL DEFAULT 0,\r\n  UNIQUE(account_id, folder_id)\r\n);\r\nCREATE TABLE IF NOT EXISTS messages (\r\n  id INTEGER PRIMARY KEY AUTOINCREMENT,\r\n  folder_row_id INTEGER NOT NULL REFERENCES folders(id) ON DELETE CASCADE,\r\n  uid TEXT NOT NULL,\r\n  subject TEXT NOT NULL DEFAULT '',\r\n  from_name TEXT NOT NULL DEFAULT '',\r\n  from_addr TEXT NOT NULL DEFAULT '',\r\n  to_json TEXT NOT NULL DEFAULT '[]',\r\n  cc_json TEXT NOT NULL DEFAULT '[]',\r\n  bcc_json TEXT NOT NULL DEFAULT '[]',\r\n  date_utc INTEGER NOT NULL DEFAULT 0,\r\n  is_read INTEGER NOT NULL DEFAULT 0,\r\n  is_flagged INTEGER NOT NULL DEFAULT 0,\r\n  in_reply_to TEXT,\r\n  message_id TEXT,\r\n  references_json TEXT,\r\n  list_unsubscribe TEXT,\r\n  bulk_signals_json TEXT,\r\n  mailer TEXT,\r\n  content_type TEXT,\r\n  reply_to TEXT,\r\n  authentication_results_json TEXT,\r\n  body_risks_json TEXT,\r\n  attachment_risks_json TEXT,\r\n  UNIQUE(folder_row_id, uid)\r\n);\r\nCREATE INDEX IF NOT EXISTS idx_messages_folder_date ON messages(folder_row_id, date_utc DESC);\r\n\r\n-- スレッドに人間が付けた印。判定 (どちらのコートにボールがあるか) は\r\n-- ReplyExpectation が毎回計算するので、ここには機械が決められない事柄だけ書く。\r\n-- 両方の列が NULL になるくらいなら、行そのものを消してテーブルを痩せに保つ。\r\nCREATE TABLE IF NOT EXISTS thread_pin (\r\n  account_id        TEXT NOT NULL,\r\n  thread_root_id    TEXT NOT NULL,\r\n  settled_at_utc    INTEGER,\r\n  snoozed_until_utc INTEGER,\r\n  PRIMARY KEY (account_id, thread_root_id)\r\n);\r\n\r\n-- 「ボードに載せない」規則。差出人アドレス完全一致 (Sender) だけでは\r\n-- 同じ会社の複数アドレス (JCB の mail@ / card@ など) を一括で外せないので、\r\n-- ドメイン (Host) や 件名 (Subject) の切り口も選べるようにしてある。\r\n-- Kind + Value の組で主キー。値は COLLATE NOCASE で大文字小文字を吸収する\r\nCREATE TABLE IF NOT EXISTS excluded_rule (\r\n  account_id       TEXT NOT NULL,\r\n  kind             TEXT NOT NULL,\r\n  value            TEXT NOT NULL COLLATE NOCASE,\r\n  excluded_at_utc  INTEGER NOT NULL,\r\n  PRIMARY KEY (account_id, kind, value)\r\n);\r\n";

    private const int SchemaVersion = 1;

    /// <summary>
    /// content=messages makes this an external-content FTS5 table, and content_rowid=id ties each
    /// FTS rowid to messages.id. The triggers are therefore the only thing keeping the index
    /// current. The 'delete' command must receive the same values that were indexed, which is why
    /// the update trigger removes the old row before inserting the new one. COALESCE indexes a null
    /// body as empty text. The trigram tokenizer matches substrings, which suits text without word
    /// spacing.
    /// </summary>
    private const string FtsSql = "\r\nCREATE VIRTUAL TABLE IF NOT EXISTS messages_fts USING fts5(\r\n    subject, from_name, from_addr, text_body,\r\n    content=messages, content_rowid=id,\r\n    tokenize='trigram'\r\n);\r\nCREATE TRIGGER IF NOT EXISTS messages_ai AFTER INSERT ON messages BEGIN\r\n    INSERT INTO messages_fts(rowid, subject, from_name, from_addr, text_body)\r\n    VALUES (new.id, new.subject, new.from_name, new.from_addr, COALESCE(new.text_body, ''));\r\nEND;\r\nCREATE TRIGGER IF NOT EXISTS messages_ad AFTER DELETE ON messages BEGIN\r\n    INSERT INTO messages_fts(messages_fts, rowid, subject, from_name, from_addr, text_body)\r\n    VALUES ('delete', old.id, old.subject, old.from_name, old.from_addr, COALESCE(old.text_body, ''));\r\nEND;\r\nCREATE TRIGGER IF NOT EXISTS messages_au AFTER UPDATE ON messages BEGIN\r\n    INSERT INTO messages_fts(messages_fts, rowid, subject, from_name, from_addr, text_body)\r\n    VALUES ('delete', old.id, old.subject, old.from_name, old.from_addr, COALESCE(old.text_body, ''));\r\n    INSERT INTO messages_fts(rowid, subject, from_name, from_addr, text_body)\r\n    VALUES (new.id, new.subject, new.from_name, new.from_addr, COALESCE(new.text_body, ''));\r\nEND;\r\n";

    private const int BatchSize = 4000;

    /// <summary>
    /// Only stores the path. No file or connection is touched until an async method opens one.
    /// </summary>
    public SqliteMailCache(string dbPath) {
        _dbPath = dbPath;
    }

    public partial Task InitializeAsync(CancellationToken cancellationToken = default);

    private partial Task MigrateAsync(CancellationToken cancellationToken);

    /// <summary>FTS5 の trigram インデックスとトリガーを作成する。</summary>
    private partial Task SetupFtsAsync(CancellationToken cancellationToken);

    /// <summary>フォルダの同期状態（UIDVALIDITY・最大 UID）を返す。</summary>
    public partial Task<FolderCacheState> GetFolderStateAsync(string accountId, string folderId, CancellationToken cancellationToken = default);

    /// <summary>フォルダの同期状態を保存する。</summary>
    public partial Task SetFolderStateAsync(string accountId, string folderId, uint uidValidity, uint highestUid, CancellationToken cancellationToken = default);

    public partial Task ClearFolderAsync(string accountId, string folderId, CancellationToken cancellationToken = default);

    public partial Task<int> CountAsync(string accountId, string folderId, CancellationToken cancellationToken = default);

    public partial Task<IReadOnlyList<MailMessage>> GetMessagesAsync(string accountId, string folderId, int skip, int take, CancellationToken cancellationToken = default);

    public partial Task UpsertMessagesAsync(string accountId, string folderId, IEnumerable<MailMessage> messages, CancellationToken cancellationToken = default);

    public partial Task<IReadOnlyList<MailMessage>> SearchMessagesAsync(string accountId, string folderId, string query, int limit, CancellationToken cancellationToken = default);

    private static string BuildFtsQuery(string query) {
        string[] terms = query.Split(new char[] { ' ', '\t', '\u3000' }, StringSplitOptions.RemoveEmptyEntries);
        // An empty or whitespace-only query leaves no terms, so a fixed expression is returned
        // instead of building one from input.
        if (terms.Length == 0) {
            return StringDecoder.Decode(new byte[0], new byte[]{201, 18, 21, 171, 241, 181, 61, 43, 148, 115, 57, 86, 250, 245, 60, 15});
        }
        // Each term gets a fixed prefix and suffix. Inside the term, one sequence is replaced by
        // another first, so term text cannot end the wrapping early.
        IEnumerable<string> quoted = Enumerable.Select(terms, term =>
            StringDecoder.Decode(new byte[]{188}, new byte[]{158, 182, 21, 62, 124, 238, 197, 10, 94, 47, 71, 210, 7, 102, 212, 10})
            + term.Replace(StringDecoder.Decode(new byte[]{109}, new byte[]{79, 226, 135, 249, 76, 74, 81, 91, 150, 116, 212, 25, 152, 96, 230, 203}), StringDecoder.Decode(new byte[]{96, 246}, new byte[]{66, 212, 233, 157, 137, 121, 172, 142, 37, 3, 100, 157, 15, 229, 199, 162}))
            + StringDecoder.Decode(new byte[]{9}, new byte[]{43, 109, 119, 253, 97, 222, 34, 118, 92, 145, 249, 166, 20, 213, 137, 128}));
        // Joins the wrapped terms with single spaces. With the earlier example, the three wrapped
        // terms appear in input order, separated by one space each.
        return ZString.Join(' ', quoted);
    }

    public partial Task<IReadOnlyList<MailFolder>> GetFoldersAsync(string accountId, CancellationToken cancellationToken = default);

    public partial Task SetFoldersAsync(string accountId, IReadOnlyList<MailFolder> folders, CancellationToken cancellationToken = default);

    public partial Task AdjustFolderUnreadAsync(string accountId, string folderId, int delta, CancellationToken cancellationToken = default);

    public partial Task SetFolderUnreadAsync(string accountId, string folderId, int unreadCount, CancellationToken cancellationToken = default);

    public partial Task<CachedMessageBody?> GetBodyAsync(string accountId, string folderId, string uid, CancellationToken cancellationToken = default);

    public partial Task<string?> FindAccountIdAsync(string folderId, string uid, CancellationToken cancellationToken = default);

    public partial Task<IReadOnlyList<string>> GetUidsMissingHeadersAsync(string accountId, string folderId, int limit, CancellationToken cancellationToken = default);

    public partial Task SetBodyAsync(string accountId, string folderId, string uid, string textBody, string htmlBody, IReadOnlyList<CachedAttachmentMeta>? attachments = null, BodyRisks? bodyRisks = null, CancellationToken cancellationToken = default);

    public partial Task SetFetchedHeadersAsync(string accountId, string folderId, MailMessage message, CancellationToken cancellationToken = default);

    public partial Task<IReadOnlyList<MailMessage>> GetRelatedMessagesAsync(string accountId, IReadOnlyCollection<string> messageIds, int limit, CancellationToken cancellationToken = default);

    public partial Task<IReadOnlyList<MailMessage>> GetMessagesBySubjectAsync(string accountId, string subjectCore, int limit, CancellationToken cancellationToken = default);

    public partial Task<IReadOnlyList<MailMessage>> GetMessagesSinceAsync(string accountId, IReadOnlyCollection<MailFolderKind> kinds, DateTimeOffset since, int limit, CancellationToken cancellationToken = default);

    public partial Task<IReadOnlyList<MailMessage>> GetMessagesByParticipantAsync(string accountId, MailParticipantFilter filter, int limit, CancellationToken cancellationToken = default);

    /// <summary>
    /// The three Replace calls run in sequence, and each one sees the previous call's output.
    /// Reordering them changes the result, because a later replacement can act on characters
    /// inserted by an earlier one.
    /// </summary>
    private static string EscapeLike(string value) {
        return value
            .Replace(StringDecoder.Decode(new byte[]{212}, new byte[]{136, 40, 42, 114, 82, 103, 28, 54, 28, 220, 199, 139, 16, 4, 75, 227}), StringDecoder.Decode(new byte[]{40, 84}, new byte[]{116, 8, 42, 62, 187, 108, 166, 8, 220, 163, 214, 88, 132, 109, 231, 188}))
            .Replace(StringDecoder.Decode(new byte[]{60}, new byte[]{25, 71, 234, 228, 218, 5, 110, 139, 211, 193, 36, 169, 39, 14, 11, 121}), StringDecoder.Decode(new byte[]{187, 169}, new byte[]{231, 140, 243, 202, 30, 8, 250, 40, 48, 175, 6, 33, 100, 60, 121, 197}))
            .Replace(StringDecoder.Decode(new byte[]{250}, new byte[]{165, 190, 7, 117, 219, 41, 176, 58, 122, 19, 135, 68, 180, 55, 105, 30}), StringDecoder.Decode(new byte[]{103, 69}, new byte[]{59, 26, 237, 221, 246, 70, 4, 191, 238, 86, 72, 28, 148, 143, 223, 14}));
    }

    /// <summary>
    /// Static, so it works only from the command it is given. The caller builds the SQL and
    /// parameters, and this helper reads the resulting rows.
    /// </summary>
    private static partial Task<IReadOnlyList<MailMessage>> ReadMessagesAsync(SqliteCommand cmd, CancellationToken cancellationToken);
}
