using DrasaVan.Core.Models;

namespace DrasaVan.Providers.Mail.Mime;

/// <summary>Reads the body format that <see cref="MailMessageBuilder"/> records in a header.</summary>
public static class BodyFormatParser
{
    /// <summary>The header that carries the <see cref="MailBodyFormat"/> name.</summary>
    public const string HeaderName = "X-DrasaVan-Body-Format";

    /// <summary>The format named by the header value; PlainText when missing or unknown.</summary>
    public static MailBodyFormat Parse(string? value)
        => Enum.TryParse<MailBodyFormat>(value?.Trim(), ignoreCase: true, out var format) && Enum.IsDefined(format) ? format : MailBodyFormat.PlainText;
}
