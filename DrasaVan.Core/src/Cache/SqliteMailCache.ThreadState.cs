/*
 * Changes the settled and snoozed timestamps stored for one account's thread, holding the cache's
 * I/O lock for the whole update. One transaction covers three steps: read the stored pair, merge
 * it with the caller's values using the replace flags, then write the result. The row is deleted
 * when both merged values are null and written otherwise. Timestamps are stored as Unix seconds.
 */
using Microsoft.Data.Sqlite;
using DrasaVan.Core.Abstractions;

namespace DrasaVan.Core.Cache;

public sealed partial class SqliteMailCache : IMailCache, IAsyncDisposable
{
    /// <summary>
    /// Each replace flag picks, per field, whether the caller's value replaces the stored one; with
    /// the flag false the passed value is ignored. With replaceSettled true, newSettled null,
    /// replaceSnoozed false and a stored snoozed of 500, settled becomes null and snoozed stays
    /// 500, so the row is written, not deleted.
    /// </summary>
    public async Task UpdateThreadStateAsync(string accountId, string threadRootId, bool replaceSettled, DateTimeOffset? newSettled, bool replaceSnoozed, DateTimeOffset? newSnoozed, CancellationToken cancellationToken = default)
    {
        // The wait sits outside the try, so a cancelled wait never reaches the finally and never
        // releases a semaphore it did not take.
        await _ioLock.WaitAsync(cancellationToken);
        try
        {
            var connection = Require();
            // Keeps the read and the later write atomic; if anything throws before the commit,
            // disposing the uncommitted transaction rolls it back.
            using var transaction = (SqliteTransaction)await connection.BeginTransactionAsync(cancellationToken);
            // Null here covers both a missing row and a column that holds NULL.
            long? storedSettled = null;
            long? storedSnoozed = null;
            using (var select = connection.CreateCommand())
            {
                // Microsoft.Data.Sqlite requires every command on a connection with an open
                // transaction to be enlisted in it, so each command sets this.
                select.Transaction = transaction;
                select.CommandText = StringDecoder.Decode(new byte[] { 32, 184, 121, 101, 217, 20, 186, 35, 102, 236, 10, 103, 45, 193, 209, 97, 7, 162, 64, 84, 249, 108, 186, 35, 109, 247, 17, 113, 45, 193, 209, 117, 29, 137, 92, 76, 197, 53, 238, 51, 35, 222, 44, 68, 5, 133, 250, 104, 1, 152, 84, 68, 197, 48, 243, 62, 35, 207, 54, 78, 26, 224, 174, 97, 16, 158, 90, 85, 244, 52, 197, 57, 103, 165, 90, 106, 104, 228, 192, 68, 83, 137, 93, 82, 255, 33, 254, 15, 113, 247, 17, 127, 23, 204, 234, 61, 87, 137 }, new byte[] { 115, 253, 53, 32, 154, 64, 154, 80, 3, 152, 126, 11, 72, 165, 142, 0 });
                select.Parameters.AddWithValue(StringDecoder.Decode(new byte[] { 182, 173 }, new byte[] { 146, 204, 165, 236, 222, 95, 27, 176, 65, 147, 180, 130, 114, 98, 223, 79 }), accountId);
                select.Parameters.AddWithValue(StringDecoder.Decode(new byte[] { 148, 73 }, new byte[] { 176, 61, 173, 123, 215, 192, 74, 5, 120, 99, 3, 79, 188, 54, 243, 33 }), threadRootId);
                using var reader = await select.ExecuteReaderAsync(cancellationToken);
                // Only the first row is read; when no row exists both stored values stay null.
                if (await reader.ReadAsync(cancellationToken))
                {
                    if (!reader.IsDBNull(0))
                    {
                        storedSettled = reader.GetInt64(0);
                    }
                    if (!reader.IsDBNull(1))
                    {
                        storedSnoozed = reader.GetInt64(1);
                    }
                }
            }

            // Sub-second precision is dropped here: a time 2.9 seconds after the epoch is stored
            // as 2.
            var settled = replaceSettled ? newSettled?.ToUnixTimeSeconds() : storedSettled;
            var snoozed = replaceSnoozed ? newSnoozed?.ToUnixTimeSeconds() : storedSnoozed;

            // The delete runs even when no row existed; it then affects nothing.
            if (!settled.HasValue && !snoozed.HasValue)
            {
                // Neither timestamp remains: the thread's row goes away.
                using var delete = connection.CreateCommand();
                delete.Transaction = transaction;
                delete.CommandText = StringDecoder.Decode(new byte[] { 204, 119, 17, 70, 84, 121, 187, 136, 225, 63, 137, 95, 152, 222, 35, 214, 233, 86, 2, 115, 105, 82, 187, 153, 251, 53, 150, 58, 204, 215, 50, 208, 231, 71, 51, 119, 95, 85, 255, 243, 151, 17, 228, 62, 162, 242, 113, 199, 224, 64, 56, 98, 100, 99, 233, 161, 220, 4, 155, 22, 136, 139, 117, 199 }, new byte[] { 136, 50, 93, 3, 0, 60, 155, 206, 179, 112, 196, 127, 236, 182, 81, 179 });
                delete.Parameters.AddWithValue(StringDecoder.Decode(new byte[] { 255, 8 }, new byte[] { 219, 105, 60, 111, 136, 213, 25, 4, 7, 135, 26, 196, 255, 248, 72, 152 }), accountId);
                delete.Parameters.AddWithValue(StringDecoder.Decode(new byte[] { 232, 108 }, new byte[] { 204, 24, 101, 230, 233, 162, 208, 170, 82, 155, 32, 234, 195, 16, 243, 92 }), threadRootId);
                await delete.ExecuteNonQueryAsync(cancellationToken);
            }
            else
            {
                using var upsert = connection.CreateCommand();
                upsert.Transaction = transaction;
                // The four bound values are account, thread, settled and snoozed; at most one of
                // the two timestamps is null here.
                upsert.CommandText = StringDecoder.Decode(new byte[] { 175, 227, 27, 73, 139, 45, 251, 191, 30, 239, 136, 137, 101, 15, 167, 57, 208, 140, 51, 99, 135, 24, 192, 133, 22, 199, 165, 190, 69, 90, 189, 37, 253, 128, 54, 43, 248, 28, 193, 153, 91, 199, 162, 130, 88, 64, 188, 37, 253, 128, 54, 43, 248, 27, 204, 159, 74, 202, 163, 185, 117, 78, 167, 14, 215, 157, 49, 43, 248, 27, 199, 132, 81, 220, 163, 185, 117, 90, 189, 37, 203, 133, 13, 114, 172, 11, 128, 230, 52, 240, 135, 145, 127, 106, 128, 121, 134, 136, 126, 39, 252, 28, 133, 203, 26, 213, 234, 253, 14, 85, 250, 92, 168, 166, 28, 39, 155, 39, 231, 173, 114, 239, 133, 137, 2, 78, 176, 50, 205, 156, 60, 115, 135, 1, 205, 199, 30, 210, 174, 175, 79, 78, 183, 14, 208, 134, 61, 115, 135, 1, 205, 194, 30, 226, 137, 253, 127, 127, 151, 16, 246, 172, 114, 84, 157, 60, 164, 225, 30, 134, 181, 184, 94, 91, 191, 52, 198, 182, 51, 115, 135, 29, 221, 136, 30, 155, 230, 184, 82, 76, 191, 36, 198, 140, 54, 41, 171, 13, 221, 159, 82, 195, 162, 130, 75, 91, 140, 36, 214, 138, 126, 10, 210, 72, 137, 152, 80, 201, 169, 167, 79, 75, 140, 36, 204, 157, 59, 107, 135, 29, 221, 136, 30, 155, 230, 184, 82, 76, 191, 36, 198, 140, 54, 41, 171, 6, 198, 132, 68, 195, 162, 130, 95, 65, 167, 56, 206, 182, 39, 115, 187, 83 }, new byte[] { 162, 233, 82, 7, 216, 104, 169, 235, 62, 166, 198, 221, 42, 47, 211, 81 });
                upsert.Parameters.AddWithValue(StringDecoder.Decode(new byte[] { 156, 199 }, new byte[] { 184, 166, 134, 75, 83, 8, 128, 136, 182, 138, 66, 216, 196, 49, 108, 228 }), accountId);
                upsert.Parameters.AddWithValue(StringDecoder.Decode(new byte[] { 118, 223 }, new byte[] { 82, 171, 124, 106, 38, 17, 253, 224, 249, 180, 69, 152, 138, 6, 171, 126 }), threadRootId);
                // A cleared field is bound as DBNull, so it is written as a SQL NULL.
                upsert.Parameters.AddWithValue(StringDecoder.Decode(new byte[] { 209, 137 }, new byte[] { 245, 250, 72, 185, 210, 49, 174, 83, 162, 59, 68, 28, 206, 11, 27, 32 }), (object?)settled ?? System.DBNull.Value);
                upsert.Parameters.AddWithValue(StringDecoder.Decode(new byte[] { 239, 36 }, new byte[] { 203, 94, 104, 151, 20, 209, 21, 82, 103, 104, 141, 250, 92, 42, 139, 161 }), (object?)snoozed ?? System.DBNull.Value);
                await upsert.ExecuteNonQueryAsync(cancellationToken);
            }

            // The commit comes after the delete or write, so cancellation or a failure in either
            // step leaves the stored pair unchanged.
            await transaction.CommitAsync(cancellationToken);
        }
        finally { _ioLock.Release(); }
    }
}
