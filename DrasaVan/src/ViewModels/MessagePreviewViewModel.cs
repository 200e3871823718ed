using System.Text.RegularExpressions;
using CommunityToolkit.Mvvm.ComponentModel;
using DrasaVan.Core.Models;

namespace DrasaVan.ViewModels;

/// <summary>
/// The reading pane: the open message, its body as text, and its HTML with remote images left out
/// until the user allows them.
/// </summary>
public partial class MessagePreviewViewModel : ObservableObject
{
    private static readonly Regex RemoteImage = new(@"<img\b[^>]*\bsrc\s*=\s*[""']?(https?:)?//[^>]*>", RegexOptions.IgnoreCase | RegexOptions.Compiled);

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(Body), nameof(Html), nameof(HasRemoteImages))]
    private MailMessage? _message;

    [ObservableProperty] private bool _isDarkTheme;

    [ObservableProperty]
    [NotifyPropertyChangedFor(nameof(Html), nameof(HasRemoteImages))]
    private bool _allowRemoteImages;

    public string Body => Message?.GetPlainTextBody() ?? string.Empty;

    /// <summary>True while the HTML holds remote images that are not shown.</summary>
    public bool HasRemoteImages => !AllowRemoteImages && RemoteImage.IsMatch(Message?.HtmlBody ?? string.Empty);

    public string Html
    {
        get
        {
            var html = Message?.HtmlBody ?? string.Empty;
            return AllowRemoteImages ? html : RemoteImage.Replace(html, string.Empty);
        }
    }

    /// <summary>A new message starts with remote images blocked again.</summary>
    partial void OnMessageChanged(MailMessage? value) => AllowRemoteImages = false;
}
