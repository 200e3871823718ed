using System.Windows;

namespace DrasaVan.Views;

public partial class HelpWindow : Window
{
    public HelpWindow()
    {
        InitializeComponent();
    }

    /// <summary>The window is shown modeless, where IsCancel does not close it.</summary>
    private void OkClick(object sender, RoutedEventArgs e) => Close();
}
