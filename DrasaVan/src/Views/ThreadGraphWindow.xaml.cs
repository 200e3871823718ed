using System.Windows;
using DrasaVan.ViewModels;

namespace DrasaVan.Views;

public partial class ThreadGraphWindow : Window
{
    /// <summary>The thread is collected once the window shows.</summary>
    public ThreadGraphWindow()
    {
        InitializeComponent();
        Loaded += async (_, _) =>
        {
            if (DataContext is ThreadGraphViewModel vm) await vm.LoadAsync();
        };
    }
}
