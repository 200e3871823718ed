using System.Windows;

namespace DrasaVan.Views;

public partial class AboutWindow : Window
{
    public AboutWindow()
    {
        // Builds the window's content from its XAML.
        InitializeComponent();
    }
}
