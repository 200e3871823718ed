/*
 * Keeps an observable list of mail accounts that is read from and written to an account store, and
 * tracks which account is selected. Selecting an account builds a new edit view model for it and
 * subscribes to its Saved event. When that event fires, the whole list is persisted and the status
 * text reports success or the error. Adding creates and selects an account without saving;
 * removing persists straight away.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Cysharp.Text;
using DrasaVan.Localization;

namespace DrasaVan.ViewModels;

/// <summary>Master-detail host for the Accounts page: the account list plus the edit panel.</summary>
public partial class AccountsListViewModel : ObservableObject
{
    public ObservableCollection<MailAccount> Accounts { get; } = new();

    private readonly IAccountStore _store;
    private readonly ISecretProtector _protector;
    private readonly IOAuthTokenProvider? _oauth;
    private readonly IGmailOAuthProvider? _gmailOAuth;

    public AccountsListViewModel(
        IAccountStore store,
        ISecretProtector protector,
        IOAuthTokenProvider? oauth = null,
        IGmailOAuthProvider? gmailOAuth = null)
    {
        _store = store;
        _protector = protector;
        _oauth = oauth;
        _gmailOAuth = gmailOAuth;
    }

    partial void OnSelectedAccountChanged(MailAccount? value)
    {
        // A null selection clears the editor; otherwise a fresh editor wraps the chosen account
        // with the protector and any OAuth providers supplied.
        EditViewModel = value is null
            ? null
            : new AccountEditViewModel(value, _protector, _oauth, _gmailOAuth);
        if (EditViewModel is not null) EditViewModel.Saved += OnEditSaved;
    }

    /// <summary>
    /// Being an async void event handler, it relies on this catch to turn a failed save into status
    /// text instead of an unobserved exception.
    /// </summary>
    private async void OnEditSaved(object? sender, EventArgs e)
    {
        try
        {
            StatusText = Strings.Account_Status_Saving;
            await SaveAsync();
            var saved = SelectedAccount;
            if (saved is not null)
            {
                var idx = Accounts.IndexOf(saved);
                if (idx >= 0)
                {
                    // Writing the same instance back raises a Replace notification, so bound lists
                    // redraw the edited item.
                    Accounts[idx] = saved;
                    SelectedAccount = saved;
                }
            }
            StatusText = ZString.Format(Strings.Account_Status_Saved, DateTime.Now);
        }
        catch (Exception ex)
        {
            StatusText = ZString.Format(Strings.Account_Status_SaveFailed, ex.GetType().Name, ex.Message);
        }
    }

    [RelayCommand]
    public async Task LoadAsync()
    {
        // The list is emptied before the await, so it stays empty while the store loads.
        Accounts.Clear();
        var loaded = await _store.LoadAsync();
        foreach (var a in loaded) Accounts.Add(a);
        SelectedAccount = Accounts.FirstOrDefault();
    }

    [RelayCommand]
    private void Add()
    {
        var a = new MailAccount { DisplayName = Strings.Account_NewAccount };
        Accounts.Add(a);
        SelectedAccount = a;
    }

    [RelayCommand]
    private async Task Remove()
    {
        if (SelectedAccount is null) return;
        Accounts.Remove(SelectedAccount);
        // An empty list yields null here, which also clears the editor.
        SelectedAccount = Accounts.FirstOrDefault();
        await SaveAsync();
    }

    public async Task SaveAsync()
    {
        // The entire collection is written, including added accounts that were never edited.
        await _store.SaveAsync(Accounts);
    }

    [ObservableProperty] private MailAccount? _selectedAccount;
    [ObservableProperty] private AccountEditViewModel? _editViewModel;
    [ObservableProperty] private string _statusText = "";
}
