/*
 * Code-behind that only builds the XAML-defined content; no logic.
 */
using System.Windows.Controls;

namespace DrasaVan.Installer.Views.Pages;

public partial class InstallPathPage : UserControl
{
    public InstallPathPage() => InitializeComponent();
}
