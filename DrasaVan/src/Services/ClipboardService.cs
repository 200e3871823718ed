using System.Windows;

namespace DrasaVan.Services;

/// <summary>
/// Puts text on the WPF system clipboard, replacing whatever was there.
/// </summary>
public sealed class ClipboardService : IClipboardService
{
    public void SetText(string text)
    {
        Clipboard.SetText(text);
    }
}
