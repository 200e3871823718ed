using DrasaVan.Core.Models;

namespace DrasaVan.Core.Composing;

/// <summary>Plain text of a message for quoting and forwarding.</summary>
public static class MailTextNormalizer
{
    /// <summary>The message's plain-text body with CRLF and lone CR turned into LF.</summary>
    public static string NormalizeToLf(MailMessage message) =>
        message.GetPlainTextBody().Replace("\r\n", "\n").Replace('\r', '\n');
}
