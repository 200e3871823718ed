/*
 * Code-behind that refreshes the BallBoardViewModel once the window has loaded, and opens the
 * snooze button's context menu below the button when it is clicked.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using DrasaVan.ViewModels;

namespace DrasaVan.Views
{
    /// <summary>
    /// BallBoardWindow.xaml 的交互逻辑
    /// </summary>
    public partial class BallBoardWindow : Window
    {
        public BallBoardWindow()
        {
            InitializeComponent();
            Loaded += async (_, _) =>
            {
                if (DataContext is BallBoardViewModel vm)
                {
                    await vm.Refresh();
                }
            };
        }

        // 贪睡按钮点击事件 - 打开上下文菜单
        private void SnoozeButtonClick(object sender, RoutedEventArgs e)
        {
            if (sender is Button button && button.ContextMenu != null)
            {
                // Anchoring the menu to the clicked button makes Bottom placement open it directly
                // beneath that button rather than at the pointer.
                button.ContextMenu.PlacementTarget = button;
                button.ContextMenu.Placement = PlacementMode.Bottom;
                button.ContextMenu.IsOpen = true;
            }
        }
    }
}
