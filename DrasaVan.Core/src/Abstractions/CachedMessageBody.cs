/*
 * Immutable record pairing a message's text and HTML bodies with its attachment metadata.
 */
namespace DrasaVan.Core.Abstractions;

public sealed record CachedMessageBody(
    string TextBody,
    string HtmlBody,
    IReadOnlyList<CachedAttachmentMeta> Attachments);
