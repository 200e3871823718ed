/*
 * Writes mail-cache changes to a SQLite connection obtained from Require, one command per call.
 * Each public method returns early on input that would change nothing, then waits on the shared
 * _ioLock semaphore so that only one write uses the connection at a time. The semaphore is
 * released in a finally block, so it is freed even when the command throws or is cancelled.
 * Timestamps are stored as Unix seconds.
 */
namespace DrasaVan.Core.Cache;

public sealed partial class SqliteMailCacheTwin : global::DrasaVan.Core.Abstractions.IMailCache, global::System.IAsyncDisposable
{
    private static bool _____l______0_____I_____O__o___() { return (bool)cc.R(50, new object[0]); }

    private static long ____O____l____I____I___() { return (long)cc.R(51, new object[0]); }

    /// <summary>
    /// Stores one excluded rule for an account, together with the time it was excluded.
    /// </summary>
    public async global::System.Threading.Tasks.Task AddExcludedRuleAsync(string accountId, global::DrasaVan.Core.Threading.ExcludedRule rule, global::System.DateTimeOffset excludedAtUtc, global::System.Threading.CancellationToken cancellationToken)
    {
        // A rule whose Value is null, empty or only whitespace is dropped without touching the
        // database or the lock.
        if (string.IsNullOrWhiteSpace(rule.Value)) return;
        // The wait sits outside the try so that a cancelled wait, which never acquired the
        // semaphore, does not reach the Release in finally and free a slot this call does not
        // hold.
        await _ioLock.WaitAsync(cancellationToken);
        try
        {
            var connection = Require();
            using (var command = connection.CreateCommand())
            {
                command.CommandText = StringDecoder.Decode(new byte[] { 195, 32, 26, 34, 45, 5, 160, 105, 64, 143, 196, 180, 5, 98, 148, 85, 173, 70, 38, 8, 27, 36, 173, 79, 21, 170, 239, 200, 43, 33, 146, 66, 187, 68, 39, 51, 23, 36, 222, 29, 11, 175, 228, 132, 102, 98, 135, 76, 162, 95, 54, 64, 94, 37, 138, 94, 12, 179, 238, 133, 46, 29, 144, 89, 145, 95, 39, 15, 87, 77, 248, 107, 33, 138, 223, 165, 25, 106, 213, 76, 226, 10, 119, 7, 82, 96, 214, 75, 76, 230, 174, 148, 99, 79, 251, 98, 128, 10, 16, 35, 48, 6, 190, 116, 35, 146, 162, 129, 41, 33, 158, 88, 160, 94, 12, 5, 26, 108, 210, 86, 9, 168, 238, 204, 106, 52, 144, 65, 187, 79, 122, 76, 58, 15, 210, 104, 48, 130, 203, 180, 15, 98, 162, 104, 154, 10, 54, 20, 29, 44, 135, 89, 5, 162, 213, 129, 62, 29, 132, 89, 173, 10, 110, 76, 27, 56, 145, 81, 21, 162, 239, 132, 100, 39, 137, 78, 162, 95, 55, 9, 26, 31, 147, 73, 63, 179, 254, 131, 113 }, new byte[] { 206, 42, 83, 108, 126, 64, 242, 61, 96, 198, 138, 224, 74, 66, 241, 45 });
                // Values are bound as named parameters rather than placed in the command text, so
                // text such as quotes in an id or rule value is passed as data.
                command.Parameters.AddWithValue(StringDecoder.Decode(new byte[] { 181, 201 }, new byte[] { 145, 168, 144, 166, 123, 53, 243, 67, 254, 110, 159, 195, 204, 214, 191, 226 }), accountId);
                // The rule kind is stored as its enum name from ToString, not as its numeric
                // value.
                command.Parameters.AddWithValue(StringDecoder.Decode(new byte[] { 97, 185 }, new byte[] { 69, 210, 81, 80, 85, 9, 99, 86, 3, 92, 135, 174, 104, 186, 122, 34 }), rule.Kind.ToString());
                command.Parameters.AddWithValue(StringDecoder.Decode(new byte[] { 33, 160 }, new byte[] { 5, 214, 225, 140, 222, 18, 185, 116, 72, 182, 109, 224, 156, 255, 153, 152 }), rule.Value);
                // Only whole seconds are kept, so a time 90.7 seconds after the Unix epoch is
                // stored as 90.
                command.Parameters.AddWithValue(StringDecoder.Decode(new byte[] { 204, 255 }, new byte[] { 232, 139, 119, 171, 165, 38, 252, 92, 221, 79, 230, 64, 128, 38, 169, 220 }), excludedAtUtc.ToUnixTimeSeconds());
                await command.ExecuteNonQueryAsync(cancellationToken);
            }
        }
        finally
        {
            // Releases the slot taken by WaitAsync above, which lets the next queued write on this
            // instance proceed.
            _ioLock.Release();
        }
    }

    /// <summary>
    /// Applies a signed change to a stored count for one folder of an account, using a single
    /// command.
    /// </summary>
    public async global::System.Threading.Tasks.Task AdjustFolderCountAsync(string accountId, string folderId, int delta, global::System.Threading.CancellationToken cancellationToken)
    {
        // A zero delta changes nothing, so the call returns without taking the lock.
        if (delta == 0) return;
        await _ioLock.WaitAsync(cancellationToken);
        try
        {
            var connection = Require();
            using (var command = connection.CreateCommand())
            {
                command.CommandText = StringDecoder.Decode(new byte[] { 66, 91, 211, 133, 69, 163, 145, 252, 82, 60, 252, 31, 166, 109, 155, 115, 66, 91, 213, 144, 85, 194, 176, 215, 0, 63, 242, 23, 157, 107, 134, 117, 33, 37, 166, 232, 33, 175, 132, 225, 90, 106, 191, 83, 183, 102, 155, 101, 46, 53, 217, 182, 110, 151, 171, 205, 82, 113, 179, 87, 166, 33, 197, 13, 69, 113, 166, 245, 33, 151, 181, 221, 19, 46, 246, 23, 157, 105, 157, 32, 114, 113, 162, 161, 114, 239, 207, 238, 58, 31, 193, 54, 226, 105, 138, 99, 32, 36, 232, 161, 94, 139, 161, 153, 79, 122, 183, 18, 226, 73, 167, 68, 111, 55, 233, 185, 101, 135, 183, 230, 27, 62, 179, 78, 226, 44, 143, 59 }, new byte[] { 79, 81, 134, 213, 1, 226, 197, 185, 114, 90, 147, 115, 194, 8, 233, 0 });
                command.Parameters.AddWithValue(StringDecoder.Decode(new byte[] { 30, 225 }, new byte[] { 58, 128, 8, 181, 110, 130, 246, 234, 67, 230, 144, 143, 19, 168, 119, 89 }), accountId);
                command.Parameters.AddWithValue(StringDecoder.Decode(new byte[] { 44, 136 }, new byte[] { 8, 238, 232, 242, 177, 27, 15, 162, 134, 85, 145, 29, 229, 58, 121, 58 }), folderId);
                // The delta is bound as given and may be negative; for example, -3 is passed to
                // the command as -3.
                command.Parameters.AddWithValue(StringDecoder.Decode(new byte[] { 123, 182 }, new byte[] { 95, 210, 50, 90, 180, 5, 113, 128, 174, 182, 87, 96, 68, 109, 20, 175 }), delta);
                // The current UTC time is bound as Unix seconds when the command is built, not
                // when the call began waiting for the lock.
                command.Parameters.AddWithValue(StringDecoder.Decode(new byte[] { 35, 107, 100 }, new byte[] { 7, 31, 23, 36, 88, 81, 138, 19, 76, 9, 127, 190, 121, 114, 157, 133 }), global::System.DateTimeOffset.UtcNow.ToUnixTimeSeconds());
                await command.ExecuteNonQueryAsync(cancellationToken);
            }
        }
        finally
        {
            _ioLock.Release();
        }
    }
}
