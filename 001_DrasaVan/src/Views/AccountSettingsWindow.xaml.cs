using System.Windows;
using System.Windows.Controls;
using DrasaVan.Core.Platform;
using DrasaVan.Localization;
using DrasaVan.ViewModels;
using R3;

namespace DrasaVan.Views;

public partial class AccountSettingsWindow : Window
{
    /// <summary>
    /// Code-behind only loads the XAML; no other setup happens here.
    /// </summary>
    public AccountSettingsWindow()
    {
        InitializeComponent();
    }
}
