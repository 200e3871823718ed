using System.Windows;

namespace DrasaVan;

public partial class MainWindow : Window
{
    public MainWindow()
    {
        InitializeComponent();
    }
}
