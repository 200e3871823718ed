/*
 * Code-behind that only builds the XAML-defined content; no logic.
 */
using System.Windows.Controls;

namespace DrasaVan.Installer.Views.Pages;

public partial class LicenseKeyPage : UserControl
{
    public LicenseKeyPage() => InitializeComponent();
}
