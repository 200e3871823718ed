namespace DrasaVan.Services;

/// <summary>
/// Lets view models copy text without touching the WPF clipboard.
/// </summary>
public interface IClipboardService
{
    void SetText(string text);
}
