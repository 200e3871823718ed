/*
 * Code-behind for a dialog window that only loads its XAML layout.
 */
using System.Windows;
using System.Windows.Controls;

namespace DrasaVan.Views;

public partial class AttachmentActionDialog : Window
{
    public AttachmentActionDialog()
    {
        InitializeComponent();
    }
}
