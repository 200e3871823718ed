using System.ComponentModel;
using System.Windows;
using Cysharp.Text;
using DrasaVan.Localization;
using DrasaVan.ViewModels;
using Microsoft.Web.WebView2.Core;

namespace DrasaVan;

public partial class MainWindow : Window
{
    /// <summary>
    /// The DataContext must be a MainWindowViewModel; any other value makes this cast throw.
    /// </summary>
    private MessagePreviewViewModel Preview => ((MainWindowViewModel)DataContext).Preview;

    public MainWindow()
    {
        InitializeComponent();
        Loaded += OnLoaded;
    }

    /// <summary>
    /// The reading pane shows the HTML body in WebView2; without WebView2 it keeps the text body
    /// and says why.
    /// </summary>
    private async void OnLoaded(object sender, RoutedEventArgs e)
    {
        try
        {
            await HtmlView.EnsureCoreWebView2Async();
        }
        catch (Exception ex)
        {
            WebViewFailed.Text = ZString.Format(Strings.Preview_WebView2InitFailed, ex.Message);
            WebViewFailed.Visibility = Visibility.Visible;
            return;
        }
        // Subscription happens only after WebView2 is ready, so ShowColourScheme and ShowHtml can
        // rely on CoreWebView2. If initialization failed, the handler is never attached and the
        // text body stays.
        Preview.PropertyChanged += OnPreviewChanged;
        ShowColourScheme();
        ShowHtml();
    }

    private void OnPreviewChanged(object? sender, PropertyChangedEventArgs e)
    {
        if (e.PropertyName == nameof(MessagePreviewViewModel.Html)) ShowHtml();
        else if (e.PropertyName == nameof(MessagePreviewViewModel.IsDarkTheme)) ShowColourScheme();
    }

    private void ShowHtml()
    {
        var html = Preview.Html;
        // Empty Html collapses the view so the text body shows, and nothing is navigated.
        HtmlView.Visibility = html.Length > 0 ? Visibility.Visible : Visibility.Collapsed;
        if (html.Length > 0) HtmlView.NavigateToString(html);
    }

    private void ShowColourScheme() => HtmlView.CoreWebView2.Profile.PreferredColorScheme =
        Preview.IsDarkTheme ? CoreWebView2PreferredColorScheme.Dark : CoreWebView2PreferredColorScheme.Light;
}
