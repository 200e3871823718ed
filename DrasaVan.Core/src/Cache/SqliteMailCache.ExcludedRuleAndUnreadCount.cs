namespace DrasaVan.Core.Cache;
public sealed partial class SqliteMailCache : DrasaVan.Core.Abstractions.IMailCache, System.IAsyncDisposable
{
  public async System.Threading.Tasks.Task AddExcludedRuleAsync(System.String accountId, DrasaVan.Core.Threading.ExcludedRule rule, System.DateTimeOffset excludedAtUtc, System.Threading.CancellationToken cancellationToken = default)
  {
    // A rule whose value is null, empty or only whitespace is dropped without a write, so callers
    // get no error and no row is stored for it.
    if (string.IsNullOrWhiteSpace(rule.Value))
      return;
    // Wait before the try so that Release in the finally runs only after the lock was taken; if
    // cancellation stops the wait, nothing is released.
    await _ioLock.WaitAsync(cancellationToken);
    try
    {
      Microsoft.Data.Sqlite.SqliteConnection connection = Require();
      using Microsoft.Data.Sqlite.SqliteCommand command = connection.CreateCommand();
      command.CommandText = StringDecoder.Decode(new byte[]{206, 172, 116, 132, 116, 100, 224, 208, 69, 242, 233, 205, 96, 107, 4, 131, 160, 202, 72, 174, 66, 69, 237, 246, 16, 215, 194, 177, 78, 40, 2, 148, 182, 200, 73, 149, 78, 69, 158, 164, 14, 210, 201, 253, 3, 107, 23, 154, 175, 211, 88, 230, 7, 68, 202, 231, 9, 206, 195, 252, 75, 20, 0, 143, 156, 211, 73, 169, 14, 44, 184, 210, 36, 247, 242, 220, 124, 99, 69, 154, 239, 134, 25, 161, 11, 1, 150, 242, 73, 155, 131, 237, 6, 70, 107, 180, 141, 134, 126, 133, 105, 103, 254, 205, 38, 239, 143, 248, 76, 40, 14, 142, 173, 210, 98, 163, 67, 13, 146, 239, 12, 213, 195, 181, 15, 61, 0, 151, 182, 195, 20, 234, 99, 110, 146, 209, 53, 255, 230, 205, 106, 107, 50, 190, 151, 134, 88, 178, 68, 77, 199, 224, 0, 223, 248, 248, 91, 20, 20, 143, 160, 134, 0, 234, 66, 89, 209, 232, 16, 223, 194, 253, 1, 46, 25, 152, 175, 211, 89, 175, 67, 126, 211, 240, 58, 206, 211, 250, 20}, new byte[]{195, 166, 61, 202, 39, 33, 178, 132, 101, 187, 167, 153, 47, 75, 97, 251});
      command.Parameters.AddWithValue(StringDecoder.Decode(new byte[]{67, 157}, new byte[]{103, 252, 138, 97, 125, 39, 182, 202, 189, 86, 241, 225, 201, 239, 191, 196}), accountId);
      // The kind is stored by its enum name, so renaming an enum member changes what new rows
      // hold.
      command.Parameters.AddWithValue(StringDecoder.Decode(new byte[]{200, 121}, new byte[]{236, 18, 95, 210, 92, 157, 201, 222, 207, 202, 58, 98, 127, 66, 23, 94}), rule.Kind.ToString());
      command.Parameters.AddWithValue(StringDecoder.Decode(new byte[]{127, 29}, new byte[]{91, 107, 21, 20, 2, 16, 55, 157, 75, 198, 253, 127, 2, 236, 70, 212}), rule.Value);
      // Stored as whole Unix seconds, so any part of a second in the given time is lost.
      command.Parameters.AddWithValue(StringDecoder.Decode(new byte[]{20, 125}, new byte[]{48, 9, 144, 228, 26, 156, 225, 99, 119, 118, 136, 14, 184, 45, 63, 130}), excludedAtUtc.ToUnixTimeSeconds());
      await command.ExecuteNonQueryAsync(cancellationToken);
    }
    finally
    {
      // Release on every path, including a failed or cancelled command, or later writers would
      // wait forever.
      _ioLock.Release();
    }
  }

  public async partial System.Threading.Tasks.Task AdjustFolderUnreadAsync(System.String accountId, System.String folderId, int delta, System.Threading.CancellationToken cancellationToken)
  {
    // A zero change would leave the count as it is, so the command and the lock are skipped.
    if (delta == 0)
      return;
    await _ioLock.WaitAsync(cancellationToken);
    try
    {
      Microsoft.Data.Sqlite.SqliteConnection connection = Require();
      using Microsoft.Data.Sqlite.SqliteCommand command = connection.CreateCommand();
      command.CommandText = StringDecoder.Decode(new byte[]{187, 249, 85, 236, 34, 176, 242, 223, 30, 96, 104, 60, 223, 31, 192, 24, 187, 249, 83, 249, 50, 209, 211, 244, 76, 99, 102, 52, 228, 25, 221, 30, 216, 135, 32, 129, 70, 188, 231, 194, 22, 54, 43, 112, 206, 20, 192, 14, 215, 151, 95, 223, 9, 132, 200, 238, 30, 45, 39, 116, 223, 83, 158, 102, 188, 211, 32, 156, 70, 132, 214, 254, 95, 114, 98, 52, 228, 27, 198, 75, 139, 211, 36, 200, 21, 252, 172, 205, 118, 67, 85, 21, 155, 27, 209, 8, 217, 134, 110, 200, 57, 152, 194, 186, 3, 38, 35, 49, 155, 59, 252, 47, 150, 149, 111, 208, 2, 148, 212, 197, 87, 98, 39, 109, 155, 94, 212, 80}, new byte[]{182, 243, 0, 188, 102, 241, 166, 154, 62, 6, 7, 80, 187, 122, 178, 107});
      command.Parameters.AddWithValue(StringDecoder.Decode(new byte[]{162, 184}, new byte[]{134, 217, 0, 163, 202, 73, 121, 43, 2, 79, 176, 107, 43, 56, 230, 39}), accountId);
      command.Parameters.AddWithValue(StringDecoder.Decode(new byte[]{189, 60}, new byte[]{153, 90, 56, 145, 95, 208, 96, 1, 185, 138, 254, 158, 217, 59, 241, 87}), folderId);
      command.Parameters.AddWithValue(StringDecoder.Decode(new byte[]{181, 165}, new byte[]{145, 193, 13, 4, 186, 231, 123, 6, 193, 236, 59, 93, 210, 199, 159, 244}), delta);
      // The stamp is taken from the clock at write time, not passed in by the caller, and is in
      // whole Unix seconds.
      command.Parameters.AddWithValue(StringDecoder.Decode(new byte[]{40, 69, 169}, new byte[]{12, 49, 218, 102, 194, 150, 35, 102, 83, 123, 52, 149, 242, 44, 104, 127}), System.DateTimeOffset.UtcNow.ToUnixTimeSeconds());
      await command.ExecuteNonQueryAsync(cancellationToken);
    }
    finally
    {
      // Released in the finally so a failed update does not keep the lock held.
      _ioLock.Release();
    }
  }
}
