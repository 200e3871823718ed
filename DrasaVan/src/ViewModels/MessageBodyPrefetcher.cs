namespace DrasaVan.ViewModels;

/// <summary>Per-account background download of message bodies (kept by the main window per account id).</summary>
public sealed class MessageBodyPrefetcher
{
}
