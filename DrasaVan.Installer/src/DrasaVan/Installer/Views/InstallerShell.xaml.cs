/*
 * Window code-behind that, once the native window handle exists, asks the desktop window manager
 * for a dark title bar, trying the newer attribute first and then the older one. Any failure is
 * swallowed so the installer keeps running.
 */
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;

namespace DrasaVan.Installer.Views;

public partial class InstallerShell : Window
{
    public InstallerShell()
    {
        InitializeComponent();
    }

    /// <summary>
    /// タイトルバーと枠をダークモードにする。Windows 11はDWMWA_USE_IMMERSIVE_DARK_MODE (20)、
    /// Windows 10の一部ビルドは未公開の19。古い環境では無視する。
    /// </summary>
    protected override void OnSourceInitialized(EventArgs e)
    {
        // OnSourceInitialized is the first point where the HWND exists; asking earlier would get a
        // zero handle.
        base.OnSourceInitialized(e);
        TryUseDarkTitleBar();
    }

    private void TryUseDarkTitleBar()
    {
        try
        {
            var hwnd = new WindowInteropHelper(this).Handle;
            // With no handle there is nothing to style, so the window keeps its default frame.
            if (hwnd == IntPtr.Zero) return;

            var enabled = 1;
            // Stops at the first attribute that returns 0 (S_OK); a failing HRESULT moves on, and
            // if both fail the frame stays as it is.
            foreach (var attribute in new[] { 20, 19 })
            {
                // The value is passed by reference with its byte size, 4 for an int; a missing
                // library or entry point throws and ends in the catch below.
                if (NativeMethods.DwmSetWindowAttribute(hwnd, attribute, ref enabled, sizeof(int)) == 0)
                    return;
            }
        }
        catch
        {
            // 失敗してもインストーラは止めない。
        }
    }

    private static class NativeMethods
    {
        [DllImport("dwmapi.dll")]
        internal static extern int DwmSetWindowAttribute(
            IntPtr hwnd, int attribute, ref int pvAttribute, int cbAttribute);
    }
}
