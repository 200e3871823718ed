using Microsoft.Data.Sqlite;

using DrasaVan.Core.Abstractions;

namespace DrasaVan.Core.Cache;

public sealed partial class SqliteMailCache : IMailCache, IAsyncDisposable
{
    public async ValueTask DisposeAsync()
    {
        // Taking the connection lock makes disposal wait for any in-flight query before the connection
        // is released. Setting it to null makes a second dispose a no-op.
        await _ioLock.WaitAsync();
        try
        {
            if (_connection is not null)
            {
                await _connection.DisposeAsync().ConfigureAwait(false);
                _connection = null;
            }
        }
        finally
        {
            _ioLock.Release();
        }
    }
}
