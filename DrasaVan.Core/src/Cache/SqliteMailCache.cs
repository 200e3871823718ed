/*
 * Writes folder state for one account into the SQLite cache. One method updates a single folder's
 * unread count, and the other writes a batch of folders inside one transaction. Both hold the
 * _ioLock semaphore for the whole database exchange and release it in a finally block, so callers
 * run one at a time and a failed or cancelled command still frees the lock. The command text and
 * parameter names come from StringDecoder.Decode at run time, and each command gets its connection
 * from Require. Each method binds the current time in Unix seconds.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;
using DrasaVan.Core.Models;

namespace DrasaVan.Core.Cache;

public sealed partial class SqliteMailCache : Abstractions.IMailCache, IAsyncDisposable
{
    /// <summary>
    /// Updates one folder's stored unread count by binding the account id, folder id, clamped count
    /// and a timestamp to a single command.
    /// </summary>
    public async partial Task SetFolderUnreadAsync(string accountId, string folderId, int unreadCount, CancellationToken cancellationToken)
    {
        // The lock is taken outside the try, so a cancelled wait never releases a semaphore it did
        // not acquire.
        await this._ioLock.WaitAsync(cancellationToken);
        try
        {
            var connection = this.Require();
            using var cmd = connection.CreateCommand();
            cmd.CommandText = StringDecoder.Decode(
                new byte[] { 82, 111, 52, 120, 234, 1, 213, 98, 16, 24, 232, 103, 11, 49, 38, 197, 82, 111, 50, 109, 250, 96, 244, 73, 66, 27, 230, 111, 48, 55, 59, 195, 49, 17, 65, 21, 142, 100, 244, 11, 61, 116, 167, 43, 79, 116, 33, 198, 59, 4, 21, 77, 202, 31, 224, 83, 16, 67, 167, 47, 27, 39, 89, 188, 8, 45, 36, 122, 235, 96, 224, 68, 83, 17, 242, 101, 27, 11, 61, 210, 127, 88, 65, 12, 207, 96, 192, 105, 116, 94, 225, 100, 3, 48, 49, 196, 0, 12, 5, 8, 147, 96, 165, 65, 11 },
                new byte[] { 95, 101, 97, 40, 174, 64, 129, 39, 48, 126, 135, 11, 111, 84, 84, 182 });
            cmd.Parameters.AddWithValue(StringDecoder.Decode(
                new byte[] { 120, 253 },
                new byte[] { 92, 156, 113, 89, 75, 210, 77, 9, 73, 2, 7, 171, 130, 227, 219, 100 }), accountId);
            cmd.Parameters.AddWithValue(StringDecoder.Decode(
                new byte[] { 212, 153 },
                new byte[] { 240, 255, 216, 228, 81, 245, 112, 22, 30, 168, 114, 121, 208, 117, 229, 22 }), folderId);
            // Negative counts are clamped to zero: an unreadCount of -3 binds 0, while 7 binds 7
            // unchanged.
            cmd.Parameters.AddWithValue(StringDecoder.Decode(
                new byte[] { 71, 85 },
                new byte[] { 99, 32, 58, 145, 210, 9, 154, 113, 146, 223, 41, 245, 1, 132, 231, 177 }), Math.Max(0, unreadCount));
            cmd.Parameters.AddWithValue(StringDecoder.Decode(
                new byte[] { 225, 35, 232 },
                new byte[] { 197, 87, 155, 142, 241, 249, 100, 190, 134, 15, 157, 193, 7, 164, 212, 204 }), DateTimeOffset.UtcNow.ToUnixTimeSeconds());
            await cmd.ExecuteNonQueryAsync(cancellationToken);
        }
        finally
        {
            this._ioLock.Release();
        }
    }

    /// <summary>
    /// Writes every folder in the list for one account as one atomic batch, so either all rows
    /// commit together or none do.
    /// </summary>
    public async partial Task SetFoldersAsync(string accountId, IReadOnlyList<MailFolder> folders, CancellationToken cancellationToken)
    {
        // An empty list returns at once, without taking the lock or opening a transaction.
        if (folders.Count == 0)
        {
            return;
        }

        await this._ioLock.WaitAsync(cancellationToken);
        try
        {
            var connection = this.Require();
            // In Microsoft.Data.Sqlite, disposing the transaction before CommitAsync rolls it
            // back. An exception or cancellation partway through the loop therefore leaves none of
            // the batch's writes applied.
            using var transaction = (SqliteTransaction)await connection.BeginTransactionAsync(cancellationToken);
            using var cmd = connection.CreateCommand();
            // The command must be enlisted in the open transaction explicitly, because
            // Microsoft.Data.Sqlite refuses to execute a command on that connection otherwise.
            cmd.Transaction = transaction;
            cmd.CommandText = StringDecoder.Decode(
                new byte[] { 53, 246, 164, 206, 225, 158, 230, 231, 67, 169, 158, 88, 172, 144, 40, 161, 84, 152, 136, 242, 193, 243, 213, 208, 0, 143, 165, 98, 151, 239, 39, 170, 20, 220, 139, 239, 222, 191, 209, 193, 60, 137, 180, 32, 195, 222, 47, 163, 93, 208, 205, 230, 199, 183, 216, 236, 19, 129, 164, 100, 207, 144, 37, 167, 86, 152, 193, 160, 199, 181, 198, 214, 2, 132, 143, 111, 140, 197, 32, 186, 20, 220, 153, 239, 198, 186, 216, 236, 0, 143, 165, 98, 151, 156, 110, 187, 72, 152, 140, 244, 215, 191, 235, 210, 23, 201, 221, 6, 181, 241, 2, 155, 125, 175, 197, 164, 211, 247, 148, 151, 5, 204, 240, 40, 141, 156, 110, 234, 72, 208, 205, 164, 217, 247, 148, 151, 22, 204, 240, 40, 151, 156, 110, 234, 76, 143, 196, 141, 184, 148, 250, 147, 32, 175, 158, 74, 175, 249, 13, 154, 16, 157, 142, 227, 221, 174, 218, 199, 60, 137, 180, 32, 195, 214, 33, 162, 92, 153, 159, 223, 219, 191, 157, 147, 39, 175, 240, 89, 179, 244, 15, 154, 125, 220, 190, 197, 230, 214, 190, 147, 67, 142, 177, 97, 134, 141, 43, 182, 91, 144, 152, 228, 215, 191, 154, 221, 2, 141, 181, 32, 238, 186, 110, 238, 94, 137, 129, 236, 237, 171, 213, 199, 11, 221, 181, 116, 128, 220, 59, 170, 93, 152, 195, 230, 199, 183, 216, 236, 19, 129, 164, 100, 207, 189, 68, 238, 24, 151, 132, 238, 214, 230, 209, 203, 0, 140, 165, 104, 134, 212, 96, 165, 81, 146, 137, 172, 191, 209, 148, 147, 22, 142, 162, 105, 130, 212, 17, 173, 87, 137, 131, 244, 143, 190, 204, 208, 15, 149, 180, 105, 135, 158, 59, 160, 74, 153, 140, 228, 237, 184, 219, 198, 13, 148, 252, 1, 233, 144, 110, 186, 87, 136, 140, 236, 237, 184, 219, 198, 13, 148, 237, 105, 155, 211, 34, 187, 92, 153, 137, 174, 198, 180, 192, 210, 15, 191, 179, 99, 150, 222, 58, 226, 53, 246, 205, 160, 199, 171, 208, 210, 23, 133, 180, 83, 130, 196, 115, 171, 64, 159, 129, 245, 214, 190, 208, 157, 22, 144, 180, 109, 151, 213, 42, 145, 89, 136, 214 },
                new byte[] { 56, 252, 237, 128, 178, 219, 180, 179, 99, 224, 208, 12, 227, 176, 78, 206 });
            // Each parameter is created once with a fixed SQLite type, and only its value changes
            // per folder. This lets one command object serve the whole loop.
            var accountParam = cmd.Parameters.Add(StringDecoder.Decode(
                new byte[] { 124, 223 },
                new byte[] { 88, 190, 191, 80, 198, 210, 169, 224, 123, 200, 192, 249, 167, 15, 32, 176 }), SqliteType.Text);
            var idParam = cmd.Parameters.Add(StringDecoder.Decode(
                new byte[] { 82, 234 },
                new byte[] { 118, 140, 101, 252, 5, 110, 20, 73, 210, 10, 199, 150, 51, 170, 94, 122 }), SqliteType.Text);
            var nameParam = cmd.Parameters.Add(StringDecoder.Decode(
                new byte[] { 169, 148 },
                new byte[] { 141, 250, 199, 43, 142, 234, 8, 249, 192, 217, 247, 103, 81, 10, 137, 211 }), SqliteType.Text);
            var pathParam = cmd.Parameters.Add(StringDecoder.Decode(
                new byte[] { 158, 255 },
                new byte[] { 186, 143, 165, 178, 153, 152, 235, 237, 118, 5, 138, 164, 132, 14, 224, 235 }), SqliteType.Text);
            var kindParam = cmd.Parameters.Add(StringDecoder.Decode(
                new byte[] { 9, 26 },
                new byte[] { 45, 113, 10, 45, 186, 94, 62, 127, 161, 156, 144, 50, 180, 70, 250, 90 }), SqliteType.Integer);
            var unreadParam = cmd.Parameters.Add(StringDecoder.Decode(
                new byte[] { 236, 168 },
                new byte[] { 200, 221, 74, 16, 50, 217, 32, 115, 234, 38, 38, 216, 241, 63, 202, 230 }), SqliteType.Integer);
            var totalParam = cmd.Parameters.Add(StringDecoder.Decode(
                new byte[] { 219, 247 },
                new byte[] { 255, 131, 147, 174, 102, 149, 50, 231, 95, 123, 7, 123, 43, 150, 135, 52 }), SqliteType.Integer);
            var updatedParam = cmd.Parameters.Add(StringDecoder.Decode(
                new byte[] { 36, 61, 9 },
                new byte[] { 0, 73, 122, 3, 11, 45, 68, 241, 48, 169, 86, 124, 141, 9, 169, 25 }), SqliteType.Integer);
            // The time is read once before the loop, so every folder in the batch gets the same
            // timestamp. For example, three folders written in one call all share one value.
            var now = DateTimeOffset.UtcNow.ToUnixTimeSeconds();

            foreach (var folder in folders)
            {
                accountParam.Value = accountId;
                idParam.Value = folder.Id;
                // A null Name or FullPath is replaced with a decoded fallback value rather than
                // being bound as null.
                nameParam.Value = folder.Name ?? StringDecoder.Decode(
                    new byte[0],
                    new byte[] { 52, 124, 179, 220, 242, 234, 164, 196, 200, 226, 24, 152, 131, 112, 83, 103 });
                pathParam.Value = folder.FullPath ?? StringDecoder.Decode(
                    new byte[0],
                    new byte[] { 89, 246, 41, 200, 216, 207, 129, 76, 61, 47, 21, 244, 245, 244, 251, 238 });
                // Kind and both counts are cast to long to match their Integer-typed parameters.
                kindParam.Value = (long)folder.Kind;
                unreadParam.Value = (long)folder.UnreadCount;
                totalParam.Value = (long)folder.TotalCount;
                updatedParam.Value = now;
                // Each folder is a separate execution of the same command within the open
                // transaction.
                await cmd.ExecuteNonQueryAsync(cancellationToken);
            }

            // The commit is reached only after every folder's execution succeeded. The lock stays
            // held until the finally releases it.
            await transaction.CommitAsync(cancellationToken);
        }
        finally
        {
            this._ioLock.Release();
        }
    }
}
