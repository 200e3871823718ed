using System.Windows;

namespace DrasaVan.Views;

public partial class LicenseWindow : Window
{
    public LicenseWindow()
    {
        // Builds the window's content from its XAML.
        InitializeComponent();
    }
}
