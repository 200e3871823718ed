using System.Windows;
using DrasaVan.ViewModels;

namespace DrasaVan.Views;

public partial class PreferencesWindow : Window
{
    public PreferencesWindow()
    {
        InitializeComponent();
    }

    /// <summary>Save runs through the command binding first; the window then closes.</summary>
    private void OnOkClick(object sender, RoutedEventArgs e) => Close();

    private void OnTemplatesClick(object sender, RoutedEventArgs e)
    {
        // Does nothing when the view model has no template manager.
        if (DataContext is PreferencesViewModel { TemplateManager: { } templates })
        {
            // ShowDialog blocks until the manager closes; Owner keeps it in front of the
            // preferences window.
            new TemplateManagerWindow { DataContext = templates, Owner = this }.ShowDialog();
        }
    }
}
