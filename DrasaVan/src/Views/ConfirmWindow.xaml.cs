using System.Windows;

namespace DrasaVan.Views;

public partial class ConfirmWindow : Window
{
    public ConfirmWindow()
    {
        // Builds the window's content from its XAML.
        InitializeComponent();
    }
}
