using Microsoft.Data.Sqlite;

using DrasaVan.Core.Abstractions;

namespace DrasaVan.Core.Cache;

public sealed partial class SqliteMailCache : IMailCache, IAsyncDisposable
{
    public async ValueTask DisposeAsync()
    {
        // Taking the connection lock makes disposal wait for any in-flight query before the keeper
        // is released. Setting it to null makes a second dispose a no-op.
        await _connectionLock.WaitAsync();
        try
        {
            if (_keeper is not null)
            {
                await _keeper.DisposeAsync().ConfigureAwait(false);
                _keeper = null;
            }
        }
        finally
        {
            _connectionLock.Release();
        }
    }
}
