using CommunityToolkit.Mvvm.ComponentModel;
using DrasaVan.Core.Models;

namespace DrasaVan.ViewModels;

/// <summary>One folder of an account in the sidebar.</summary>
public partial class FolderViewModel : ObservableObject
{
    public FolderViewModel(AccountViewModel account, MailFolder folder)
    {
        Account = account;
        Folder = folder;
    }

    public AccountViewModel Account { get; }

    public MailFolder Folder { get; }

    public MailFolderKind Kind => Folder.Kind;

    public string Name => Folder.Name;

    [ObservableProperty] private bool _isSelected;
}

/// <summary>
/// A unified folder of the "all accounts" entry: it shows the messages of the real accounts'
/// folders it merges.
/// </summary>
public sealed class AggregateFolderViewModel : FolderViewModel
{
    private IEnumerable<(AccountViewModel, MailFolder)>? _mergableFolders;

    public AggregateFolderViewModel(AccountViewModel account, MailFolder folder)
        : base(account, folder)
    {
    }

    /// <summary>Every (account, folder) pair of the real accounts.</summary>
    public IEnumerable<(AccountViewModel, MailFolder)> MergableInboxFolders { get; set; } = [];

    /// <summary>
    /// The folders merged here; unless set, those of <see cref="MergableInboxFolders"/> whose kind
    /// is this folder's.
    /// </summary>
    public IEnumerable<(AccountViewModel, MailFolder)> MergableFolders
    {
        get => _mergableFolders ?? MergableInboxFolders.Where(t => t.Item2.Kind == Kind);
        set => _mergableFolders = value;
    }
}
