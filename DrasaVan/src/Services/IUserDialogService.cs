using DrasaVan.ViewModels;
using DrasaVan.Views;

namespace DrasaVan.Services;

/// <summary>Message boxes, the save-file picker, the attachment prompt and yes/no questions.</summary>
public interface IUserDialogService
{
    /// <summary>Null when the user cancels.</summary>
    string? PickSaveFilePath(string suggestedFileName);

    void ShowWarning(string message);

    void ShowError(string message);

    /// <summary>Null when the prompt is closed without a choice.</summary>
    AttachmentAction? PromptAttachmentAction(string fileName, string contentType, long size, IReadOnlyList<string> warnings);

    /// <summary>True when the user accepts; closing the question counts as no.</summary>
    bool Confirm(ConfirmViewModel question);
}
