/*
 * Implements the Google data store contract as a no-op, so tokens from the authorization flow are
 * never saved or read back.
 */
using System;
using System.Threading.Tasks;
using Google.Apis.Util.Store;

namespace DrasaVan.Providers.Mail.Gmail;

/// <summary> 何も保存しないストア。refresh token は呼び出し元に返すだけ。 </summary>
internal sealed class NonPersistentDataStore : IDataStore
{
    public Task StoreAsync<T>(string key, T value)
    {
        return Task.CompletedTask;
    }

    public Task DeleteAsync<T>(string key)
    {
        return Task.CompletedTask;
    }

    public Task<T> GetAsync<T>(string key)
    {
        // Returning default makes every lookup miss, which forces the flow to run full interactive
        // authorization on every call.
        return Task.FromResult(default(T)!);
    }

    public Task ClearAsync()
    {
        return Task.CompletedTask;
    }
}
