/*
 * Code-behind for the compose window. Each formatting button passes the body text and its current
 * selection to a BodyComposer helper, and ApplyComposingResult writes the returned text and
 * selection back and refocuses the box. Opening the body's context menu loads insertable templates
 * from the ComposeViewModel, and the insert item is enabled only when at least one template
 * exists. Choosing a template replaces the selection with that template's body.
 */
using System.Windows;
using System.Windows.Controls;
using DrasaVan.Core.Composing;
using DrasaVan.ViewModels;

namespace DrasaVan.Views;

public partial class ComposeWindow : Window
{
    public ComposeWindow()
    {
        InitializeComponent();
    }

    private void OnBoldClick(object sender, RoutedEventArgs e)
    {
        ApplyComposingResult(BodyComposer.Wrap(BodyTextBox.Text, BodyTextBox.SelectionStart, BodyTextBox.SelectionLength, "**"));
    }

    private void OnItalicClick(object sender, RoutedEventArgs e)
    {
        ApplyComposingResult(BodyComposer.Wrap(BodyTextBox.Text, BodyTextBox.SelectionStart, BodyTextBox.SelectionLength, "*"));
    }

    private void OnLinkClick(object sender, RoutedEventArgs e)
    {
        ApplyComposingResult(BodyComposer.InsertLink(BodyTextBox.Text, BodyTextBox.SelectionStart, BodyTextBox.SelectionLength));
    }

    private void OnBulletClick(object sender, RoutedEventArgs e)
    {
        ApplyComposingResult(BodyComposer.PrefixLines(BodyTextBox.Text, BodyTextBox.SelectionStart, BodyTextBox.SelectionLength, "- "));
    }

    private void OnQuoteClick(object sender, RoutedEventArgs e)
    {
        ApplyComposingResult(BodyComposer.PrefixLines(BodyTextBox.Text, BodyTextBox.SelectionStart, BodyTextBox.SelectionLength, "> "));
    }

    private void ApplyComposingResult(TextEditResult result)
    {
        // Assigning Text replaces the whole content, so the returned selection is applied
        // afterwards and focus is moved back from the clicked button.
        BodyTextBox.Text = result.Text;
        BodyTextBox.Select(result.SelectionStart, result.SelectionLength);
        BodyTextBox.Focus();
    }

    private async void OnBodyContextMenuOpened(object sender, RoutedEventArgs e)
    {
        if (DataContext is ComposeViewModel viewModel)
        {
            await viewModel.LoadInsertableTemplatesAsync();
            // This is set after the awaited load, so it reflects the freshly loaded template
            // count.
            InsertTemplateMenuItem.IsEnabled = viewModel.InsertableTemplates.Count > 0;
        }
    }

    private void OnInsertTemplateClick(object sender, RoutedEventArgs e)
    {
        // Only menu items bound to a MailTemplate insert anything; any other sender is ignored.
        if (sender is not MenuItem { DataContext: Core.Models.MailTemplate template })
        {
            return;
        }

        ApplyComposingResult(ComposeDraftTransforms.ReplaceRange(
            BodyTextBox.Text,
            BodyTextBox.SelectionStart,
            BodyTextBox.SelectionLength,
            template.Body));
    }
}
