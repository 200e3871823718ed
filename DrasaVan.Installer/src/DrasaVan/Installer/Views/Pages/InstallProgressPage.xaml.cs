/*
 * Code-behind that starts the bound view model's install run the first time the page is loaded.
 */
using System.Windows;
using System.Windows.Controls;
using DrasaVan.Installer.ViewModels.Pages;

namespace DrasaVan.Installer.Views.Pages;

public partial class InstallProgressPage : UserControl
{
    private bool _started;

    public InstallProgressPage()
    {
        InitializeComponent();
        Loaded += OnLoaded;
    }

    private async void OnLoaded(object sender, RoutedEventArgs e)
    {
        // Loaded can fire again when the control re-enters the visual tree; the flag stops a
        // second run, and since it is set first, a wrong DataContext on first load means the run
        // never starts.
        if (_started) return;
        _started = true;
        if (DataContext is InstallProgressPageViewModel vm)
            await vm.RunAsync();
    }
}
