/*
 * Backs a confirmation dialog: the constructor fixes the title, message and danger and cancel
 * flags, and the Accept and Reject commands set DialogResult to true or false for the view to
 * observe.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace DrasaVan.ViewModels;

public sealed partial class ConfirmViewModel : ObservableObject
{
    public ConfirmViewModel(string title, string message, bool dangerous, bool canCancel = true)
    {
        Title = title;
        Message = message;
        IsDangerous = dangerous;
        CanCancel = canCancel;
    }

    public string Title { get; }
    public string Message { get; }
    public bool IsDangerous { get; }
    public bool CanCancel { get; }
    public bool HasTitle => !string.IsNullOrEmpty(Title);
    public string Glyph => IsDangerous ? "[danger-glyph]" : "[glyph]";

    /// <summary>
    /// Stays null until a command runs, so no answer yet is distinct from rejection.
    /// </summary>
    [ObservableProperty] private bool? _dialogResult;

    [RelayCommand]
    private void Accept() => DialogResult = true;

    [RelayCommand]
    private void Reject() => DialogResult = false;
}
