using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;

namespace DrasaVan.ViewModels;

/// <summary>
/// One account in the sidebar: its settings, its folders, and the provider that serves it. The
/// provider is used by one caller at a time (an IMAP connection runs one command at a time).
/// </summary>
public partial class AccountViewModel : ObservableObject, IAsyncDisposable
{
    private readonly IMailProvider? _provider;
    private readonly SemaphoreSlim _providerGate = new(1, 1);

    public AccountViewModel(MailAccount account, IMailProvider? provider)
    {
        Account = account;
        _provider = provider;
    }

    public MailAccount Account { get; }

    /// <summary>True for the "all accounts" entry, which has no provider of its own.</summary>
    public virtual bool IsAggregate => false;

    public string DisplayName => string.IsNullOrEmpty(Account.DisplayName) ? Account.EmailAddress : Account.DisplayName;

    public ObservableCollection<FolderViewModel> Folders { get; } = [];

    public async Task<T> UseProviderAsync<T>(Func<IMailProvider, Task<T>> action, CancellationToken ct = default)
    {
        var provider = _provider ?? throw new InvalidOperationException(DisplayName);
        await _providerGate.WaitAsync(ct);
        try
        {
            return await action(provider);
        }
        finally
        {
            _providerGate.Release();
        }
    }

    public Task UseProviderAsync(Func<IMailProvider, Task> action, CancellationToken ct = default) =>
        UseProviderAsync(async p =>
        {
            await action(p);
            return true;
        }, ct);

    public async ValueTask DisposeAsync()
    {
        if (_provider is not null)
        {
            await _provider.DisposeAsync();
        }
    }
}

/// <summary>The "all accounts" entry: the unified folders over every real account.</summary>
public sealed class AllAccountsViewModel : AccountViewModel
{
    public AllAccountsViewModel(string displayName)
        : base(new MailAccount { Id = string.Empty, DisplayName = displayName }, null)
    {
    }

    public override bool IsAggregate => true;

    /// <summary>The real accounts.</summary>
    public List<AccountViewModel> Children { get; } = [];
}
