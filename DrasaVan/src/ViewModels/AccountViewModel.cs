using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;
using DrasaVan.License;
using DrasaVan.Licensing;
using DrasaVan.Localization;

namespace DrasaVan.ViewModels;

/// <summary>
/// One account in the sidebar: its settings, its folders, and the provider that serves it. The
/// provider is used by one caller at a time (an IMAP connection runs one command at a time), and only
/// while the licence or trial allows it.
/// </summary>
public partial class AccountViewModel : ObservableObject, IAsyncDisposable
{
    private readonly IMailProvider? _provider;
    private readonly SemaphoreSlim _providerGate = new(1, 1);
    private readonly ILicenseGate? _licenseGate;

    public AccountViewModel(MailAccount account, IMailProvider? provider, ILicenseGate? licenseGate = null)
    {
        Account = account;
        _provider = provider;
        _licenseGate = licenseGate;
    }

    /// <summary>
    /// True when the licence or trial allows no server work: ReadOnly, Blocked, or no gate at all. Read
    /// at each call, so a trial that ends while the program is open takes effect.
    /// </summary>
    public static bool IsLapsed(ILicenseGate? gate) =>
        (gate?.TrialState.Mode ?? OperationMode.Blocked) is OperationMode.ReadOnly or OperationMode.Blocked;

    public MailAccount Account { get; }

    /// <summary>True for the "all accounts" entry, which has no provider of its own.</summary>
    public virtual bool IsAggregate => false;

    public string DisplayName => string.IsNullOrEmpty(Account.DisplayName) ? Account.EmailAddress : Account.DisplayName;

    public ObservableCollection<FolderViewModel> Folders { get; } = [];

    public async Task<T> UseProviderAsync<T>(Func<IMailProvider, Task<T>> action, CancellationToken ct = default)
    {
        var provider = _provider ?? throw new InvalidOperationException(DisplayName);
        if (IsLapsed(_licenseGate))
        {
            throw new SubscriptionLapsedException(Strings.Main_Error_SubscriptionLapsed);
        }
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
