using System.Windows;
using DrasaVan.ViewModels;

namespace DrasaVan.Views;

public partial class ExcludedRulesWindow : Window
{
    /// <summary>The rules are read from the cache once the window shows.</summary>
    public ExcludedRulesWindow()
    {
        InitializeComponent();
        Loaded += async (_, _) =>
        {
            if (DataContext is ExcludedRulesViewModel vm) await vm.ReloadAsync();
        };
    }
}
