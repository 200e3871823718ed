/*
 * Keeps an editable in-memory list of MailTemplate objects. LoadAsync fills it from the store, and
 * SaveAsync writes the whole list back in one call. Add and Remove change only the list and the
 * selection, so nothing reaches the store until SaveAsync. Selected drives IsMarkdown and whether
 * Remove can run.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using Cysharp.Text;
using DrasaVan.Core.Models;
using DrasaVan.Localization;
using DrasaVan.Services;

namespace DrasaVan.ViewModels;

/// <summary>Adds, edits and removes the mail templates; Save writes them all back to the store.</summary>
public sealed partial class TemplateManagerViewModel : ObservableObject
{
    private readonly ITemplateStore _store;

    public TemplateManagerViewModel(ITemplateStore store)
    {
        _store = store;
    }

    public ObservableCollection<MailTemplate> Templates { get; } = [];

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(IsMarkdown))]
    [NotifyCanExecuteChangedFor(nameof(RemoveCommand))]
    private MailTemplate? _selected;

    [ObservableProperty] private string _statusText = string.Empty;

    /// <summary>The selected template's body is Markdown rather than plain text.</summary>
    public bool IsMarkdown
    {
        // Reads false when nothing is selected.
        get => Selected?.BodyFormat == MailBodyFormat.Markdown;
        set
        {
            if (Selected is null) return;
            // The template is changed in place, so the change notification has to be raised by
            // hand.
            Selected.BodyFormat = value ? MailBodyFormat.Markdown : MailBodyFormat.PlainText;
            OnPropertyChanged();
        }
    }

    [RelayCommand]
    public async Task LoadAsync()
    {
        try
        {
            // Clearing first keeps repeated loads from duplicating entries. If the store fails,
            // the list stays empty and the error shows in StatusText.
            Templates.Clear();
            foreach (var template in await _store.GetAllAsync()) Templates.Add(template);
            Selected = Templates.FirstOrDefault();
        }
        catch (Exception ex)
        {
            StatusText = ZString.Format(Strings.Templates_LoadFailed, ex.Message);
        }
    }

    [RelayCommand]
    private void Add()
    {
        var template = new MailTemplate { Name = Strings.Templates_NewName, UpdatedUtc = DateTimeOffset.UtcNow };
        Templates.Add(template);
        Selected = template;
    }

    private bool CanRemove() => Selected is not null;

    [RelayCommand(CanExecute = nameof(CanRemove))]
    private void Remove()
    {
        if (Selected is null) return;
        Templates.Remove(Selected);
        // After a removal the first remaining template is selected, or none, which disables Remove
        // again.
        Selected = Templates.FirstOrDefault();
    }

    [RelayCommand]
    public async Task SaveAsync()
    {
        // Only the selected template gets a new timestamp. Store failures are not caught here and
        // reach the command.
        if (Selected is not null) Selected.UpdatedUtc = DateTimeOffset.UtcNow;
        await _store.SaveAllAsync(Templates);
    }
}
