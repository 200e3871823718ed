using CommunityToolkit.Mvvm.ComponentModel;
using DrasaVan.Core.Models;

namespace DrasaVan.ViewModels;

/// <summary>One row of the message list.</summary>
public partial class MessageViewModel : ObservableObject
{
    public MessageViewModel(MailMessage message)
    {
        Message = message;
    }

    public MailMessage Message { get; }

    /// <summary>The provider's id (the IMAP UID).</summary>
    public string Uid => Message.Id;

    public string Subject => Message.Subject;

    public string From => Message.From.ToString();

    public DateTimeOffset Date => Message.Date;

    /// <summary>The real account the message belongs to (also in a unified folder).</summary>
    public AccountViewModel? SourceAccount { get; set; }

    [ObservableProperty] private bool _isRead;

    partial void OnIsReadChanged(bool value) => Message.IsRead = value;
}
