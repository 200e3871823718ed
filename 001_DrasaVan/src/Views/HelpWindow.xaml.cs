using System.Windows;

namespace DrasaVan.Views;

public partial class HelpWindow : Window
{
    public HelpWindow()
    {
        InitializeComponent();
    }
}
