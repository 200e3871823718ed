using MimeKit;

namespace DrasaVan.Providers.Mail.Mime;

/// <summary>Reads the text or HTML body of a parsed message.</summary>
public static class BodyDecoder
{
    /// <summary>The decoded HTML body when <paramref name="html"/> is true, else the plain-text body; null when absent.</summary>
    public static string? GetText(MimeMessage message, bool html)
        => html ? message.HtmlBody : message.TextBody;
}
