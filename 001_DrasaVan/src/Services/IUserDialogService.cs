using DrasaVan.Views;

namespace DrasaVan.Services;

/// <summary>Message boxes, the save-file picker and the attachment prompt.</summary>
public interface IUserDialogService
{
    /// <summary>Null when the user cancels.</summary>
    string? PickSaveFilePath(string suggestedFileName);

    void ShowWarning(string message);

    void ShowError(string message);

    /// <summary>Null when the prompt is closed without a choice.</summary>
    AttachmentAction? PromptAttachmentAction(string fileName, string contentType, long size, IReadOnlyList<string> warnings);
}
