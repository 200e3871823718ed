using System.Windows;
using DrasaVan.ViewModels;
using DrasaVan.Views;
using Microsoft.Win32;

namespace DrasaVan.Services;

/// <summary>Message boxes, the save-file picker and the attachment prompt, owned by the main window.</summary>
public sealed class UserDialogService : IUserDialogService
{
    private static Window? Owner => Application.Current?.MainWindow;

    /// <summary>
    /// Empty caption when no main window exists.
    /// </summary>
    private static string Title => Application.Current?.MainWindow?.Title ?? string.Empty;

    public string? PickSaveFilePath(string suggestedFileName)
    {
        var dialog = new SaveFileDialog { FileName = suggestedFileName };
        // ShowDialog returns bool?; only true means a file was chosen, false and null both give
        // null.
        return dialog.ShowDialog(Owner) == true ? dialog.FileName : null;
    }

    public void ShowWarning(string message)
    {
        MessageBox.Show(Owner!, message, Title, MessageBoxButton.OK, MessageBoxImage.Warning);
    }

    public void ShowError(string message)
    {
        MessageBox.Show(Owner!, message, Title, MessageBoxButton.OK, MessageBoxImage.Error);
    }

    /// <summary>Shows AttachmentActionDialog over an <see cref="AttachmentPromptViewModel"/>; its choice closes it.</summary>
    public AttachmentAction? PromptAttachmentAction(string fileName, string contentType, long size, IReadOnlyList<string> warnings)
    {
        var prompt = new AttachmentPromptViewModel(fileName, contentType, size, warnings);
        var dialog = new AttachmentActionDialog { DataContext = prompt, Owner = Owner };
        // The handler closes the modal window once a choice is made; Choice is read after
        // ShowDialog returns however the window was closed.
        prompt.Chosen += (_, _) => dialog.Close();
        dialog.ShowDialog();
        return prompt.Choice;
    }

    /// <summary>Shows ConfirmWindow over the question; its answer closes it.</summary>
    public bool Confirm(ConfirmViewModel question)
    {
        var dialog = new ConfirmWindow { DataContext = question, Owner = Owner };
        // Any property change on the question closes the window; only a DialogResult of true then
        // counts as yes.
        question.PropertyChanged += (_, _) => dialog.Close();
        dialog.ShowDialog();
        return question.DialogResult == true;
    }
}
