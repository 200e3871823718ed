using System.Windows;
using System.Windows.Controls;
using DrasaVan.Localization;
using DrasaVan.ViewModels;
using R3;

namespace DrasaVan.Views;

public partial class AccountSettingsWindow : Window
{
    /// <summary>
    /// Code-behind loads the XAML, loads the accounts once the window shows, and passes the
    /// password box's text to the edit panel (a PasswordBox cannot be bound).
    /// </summary>
    public AccountSettingsWindow()
    {
        InitializeComponent();
        Loaded += (_, _) => (DataContext as AccountsListViewModel)?.LoadCommand.Execute(null);
    }

    private void OnPasswordChanged(object sender, RoutedEventArgs e)
    {
        if (sender is PasswordBox { DataContext: AccountEditViewModel edit } box) edit.Password = box.Password;
    }
}
