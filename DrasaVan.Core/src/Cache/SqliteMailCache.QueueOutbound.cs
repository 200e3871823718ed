/*
 * Appends an outbound mail to the queue table as one row, holding the _gate semaphore for the
 * whole insert. The mail is stored as JSON in the payload column, and its draft id is stored as
 * the target id.
 */
using System;
using System.Data.Common;
using System.Text.Json;
using System.Threading;
using System.Threading.Tasks;
using DrasaVan.Core.Models;
using DrasaVan.Core.Queue;

namespace DrasaVan.Core.Cache;

public sealed partial class SqliteMailCache
{
    public async Task QueueOutboundAsync(string accountId, OutboundMail mail, CancellationToken cancellationToken = default)
    {
        // The wait sits before the try, so a cancelled wait throws without reaching the finally.
        // The gate is released only when it was actually taken.
        await this._gate.WaitAsync(cancellationToken).ConfigureAwait(false);
        try
        {
            var connection = this.Require();
            await using var cmd = connection.CreateCommand();
            cmd.CommandText = """
                INSERT INTO queue(account_id, kind, target_id, payload, created_at)
                VALUES ($account, '_OOl_l_l_I__l_olll_I___l_I_', $target, $payload, $created);
                """;
            cmd.Parameters.AddWithValue("$account", accountId);
            cmd.Parameters.AddWithValue("$target", mail.DraftId.ToMailId().Value);
            // The source-generated JSON context's OutboundMail metadata serializes the whole mail.
            cmd.Parameters.AddWithValue("$payload", JsonSerializer.Serialize(mail, DrasaVanCacheJsonContext.Default.OutboundMail));
            cmd.Parameters.AddWithValue("$created", DateTimeOffset.UtcNow.ToUnixTimeSeconds());
            await cmd.ExecuteNonQueryAsync(cancellationToken).ConfigureAwait(false);
        }
        finally
        {
            this._gate.Release();
        }
    }
}
