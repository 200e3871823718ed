using CommunityToolkit.Mvvm.Input;
using DrasaVan.Views;

namespace DrasaVan.ViewModels;

/// <summary>
/// The DataContext of AttachmentActionDialog: what the attachment is, the warnings found in it, and
/// the user's choice (null until one of the three commands runs).
/// </summary>
public sealed partial class AttachmentPromptViewModel
{
    public AttachmentPromptViewModel(string fileName, string contentType, long size, IReadOnlyList<string> warnings)
    {
        FileName = fileName;
        ContentType = contentType;
        Size = size;
        Warnings = warnings;
    }

    public string FileName { get; }
    public string ContentType { get; }
    public long Size { get; }
    public IReadOnlyList<string> Warnings { get; }

    public AttachmentAction? Choice { get; private set; }

    /// <summary>Raised once a choice is made.</summary>
    public event EventHandler? Chosen;

    [RelayCommand]
    private void Save() => Choose(AttachmentAction.Save);

    [RelayCommand]
    private void Open() => Choose(AttachmentAction.Open);

    [RelayCommand]
    private void Cancel() => Choose(AttachmentAction.Cancel);

    private void Choose(AttachmentAction action)
    {
        Choice = action;
        Chosen?.Invoke(this, EventArgs.Empty);
    }
}
