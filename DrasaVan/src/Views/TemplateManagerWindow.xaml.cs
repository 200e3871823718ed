using System.Windows;
using DrasaVan.ViewModels;

namespace DrasaVan.Views;

public partial class TemplateManagerWindow : Window
{
    /// <summary>The templates are read once the window shows.</summary>
    public TemplateManagerWindow()
    {
        InitializeComponent();
        Loaded += async (_, _) =>
        {
            if (DataContext is TemplateManagerViewModel vm) await vm.LoadAsync();
        };
    }

    /// <summary>Save runs through the command binding first; the window then closes.</summary>
    private void OnOkClick(object sender, RoutedEventArgs e) => Close();
}
