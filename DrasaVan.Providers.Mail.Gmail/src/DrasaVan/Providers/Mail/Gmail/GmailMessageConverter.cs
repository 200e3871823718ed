/*
 * Converts a Gmail API message part tree into a MimeKit MimeMessage. The top-level headers are
 * copied onto the message, and its body becomes a new Multipart. The tree is flattened into leaf
 * parts. Up to two non-attachment leaves are rebuilt as MIME entities from synthesized header text
 * plus base64 content, fetching bodies through the caller's delegate when they are stored by
 * attachment id. Attachment leaves are then added as MimeParts that carry only a type, a
 * disposition and a file name. If any step throws, the partly built message is disposed and the
 * exception is rethrown.
 */
using System.Text;
using Google.Apis.Gmail.v1.Data;
using MimeKit;
using MessagePart = Google.Apis.Gmail.v1.Data.MessagePart;

namespace DrasaVan.Providers.Mail.Gmail;

public static class GmailMessageConverter
{
    public static async Task<MimeMessage> ToMimeMessageAsync(MessagePart payload, Func<string, CancellationToken, Task<byte[]>> fetchBody, CancellationToken cancellationToken = default)
    {
        // Null headers become an empty list, so the message is built with no headers.
        IList<MessagePartHeader> headers = payload.Headers;
        if (headers == null)
        {
            headers = Array.Empty<MessagePartHeader>();
        }

        MimeMessage mimeMessage = new MimeMessage(headers.Select((header) => new Header(header.Name, header.Value)));
        Multipart multipart = (Multipart)(mimeMessage.Body = new Multipart(StringDecoder.Decode(new byte[] { 159, 83, 239, 249, 92 }, new byte[]
        {
            242, 58, 151, 156, 56, 215, 166, 253, 145, 40,
            78, 169, 227, 220, 22, 95
        })));
        try
        {
            // The leaves are materialized once because the list is filtered twice, once for body
            // parts and once for attachments.
            List<MessagePart> parts = EnumerateLeafParts(payload).ToList();
            // A part counts as a body candidate when its MimeType begins, case-insensitively, with
            // a decoded prefix and it is not an attachment; a part with a null MimeType is
            // excluded.
            List<MessagePart> textParts = parts.Where((part) => (part.MimeType?.StartsWith(StringDecoder.Decode(new byte[] { 29, 59, 156, 68, 115 }, new byte[]
            {
                105, 94, 228, 48, 92, 166, 229, 175, 16, 253,
                163, 115, 9, 34, 22, 149
            }), StringComparison.OrdinalIgnoreCase) ?? false) && !IsAttachment(part)).ToList();
            // Takes the first candidate whose MimeType exactly matches a decoded type, or falls
            // back to the first candidate. It is null when there are no candidates.
            MessagePart plain = textParts.FirstOrDefault((part) => string.Equals(part.MimeType, StringDecoder.Decode(new byte[] { 208, 73, 10, 22, 250, 82, 250, 235, 109, 169 }, new byte[]
            {
                164, 44, 114, 98, 213, 34, 150, 138, 4, 199,
                19, 139, 75, 116, 150, 5
            }), StringComparison.OrdinalIgnoreCase)) ?? textParts.FirstOrDefault();
            // This uses the same fallback as above. If neither exact match exists, plain and html
            // are the same part. The loop below still adds that part once, because it walks
            // textParts rather than the two variables.
            MessagePart html = textParts.FirstOrDefault((part) => string.Equals(part.MimeType, StringDecoder.Decode(new byte[] { 140, 108, 122, 69, 12, 158, 41, 240, 37 }, new byte[]
            {
                248, 9, 2, 49, 35, 246, 93, 157, 73, 76,
                85, 124, 139, 111, 224, 42
            }), StringComparison.OrdinalIgnoreCase)) ?? textParts.FirstOrDefault();

            foreach (MessagePart bodyPart in textParts.Where((part) => part == plain || part == html))
            {
                // Cancellation is checked before each body part, including before any remote
                // fetch.
                cancellationToken.ThrowIfCancellationRequested();
                byte[] data;
                // A non-empty AttachmentId means the body is stored separately and must be
                // fetched; otherwise the inline data is decoded, and a null Body gives an empty
                // array.
                if (!string.IsNullOrEmpty(bodyPart.Body?.AttachmentId))
                {
                    data = await fetchBody(bodyPart.Body.AttachmentId, cancellationToken);
                }
                else
                {
                    data = DecodeBase64Url(bodyPart.Body?.Data);
                }

                // Rebuilds the part's header block from its own headers, leaving out one decoded
                // header name (compared case-insensitively). Each remaining header is written as
                // name, decoded separator and value, and the headers are joined by a decoded
                // delimiter.
                string headerText = string.Join(StringDecoder.Decode(new byte[] { 157, 232 }, new byte[]
                {
                    144, 226, 121, 44, 105, 87, 15, 129, 65, 27,
                    113, 218, 50, 84, 104, 42
                }), (bodyPart.Headers ?? Array.Empty<MessagePartHeader>()).Where((header) => !header.Name.Equals(StringDecoder.Decode(new byte[] { 237, 2, 55, 92, 165, 246, 200, 68, 188, 126, 100, 199, 20, 23, 217, 212, 131, 40, 55, 75, 175, 252, 213, 7, 143 }, new byte[]
                {
                    174, 109, 89, 40, 192, 152, 188, 105, 232, 12,
                    5, 169, 103, 113, 188, 166
                }), StringComparison.OrdinalIgnoreCase)).Select((header) => header.Name + StringDecoder.Decode(new byte[] { 181, 0 }, new byte[]
                {
                    143, 32, 70, 44, 77, 121, 182, 68, 119, 80,
                    167, 179, 215, 55, 237, 2
                }) + header.Value));

                IList<MessagePartHeader> partHeaders = bodyPart.Headers;
                // Null part headers count as having no matching header, so the fallback below is
                // appended.
                bool hasContentType = partHeaders != null && partHeaders.Any((header) => header.Name.Equals(StringDecoder.Decode(new byte[] { 192, 228, 254, 178, 199, 203, 30, 137, 219, 197, 21, 195 }, new byte[]
                {
                    131, 139, 144, 198, 162, 165, 106, 164, 143, 188,
                    101, 166, 205, 22, 127, 253
                }), StringComparison.OrdinalIgnoreCase));
                if (!hasContentType)
                {
                    // When the checked header is missing, a decoded header text followed by the
                    // part's MimeType is added to the block.
                    headerText = headerText + StringDecoder.Decode(new byte[] { 163, 32, 174, 51, 207, 188, 97, 239, 88, 238, 114, 56, 166, 29, 199, 68 }, new byte[]
                    {
                        174, 42, 237, 92, 161, 200, 4, 129, 44, 195,
                        38, 65, 214, 120, 253, 100
                    }) + bodyPart.MimeType;
                }

                // Leading CR and LF characters are trimmed so the block does not start with them.
                // A decoded suffix and the base64 of the body bytes are then appended, and the
                // result is UTF-8 encoded for parsing.
                using (MemoryStream stream = new MemoryStream(Encoding.UTF8.GetBytes(headerText.TrimStart('\r', '\n') + StringDecoder.Decode(new byte[] { 19, 119, 164, 132, 40, 212, 77, 174, 222, 78, 120, 227, 214, 243, 152, 34, 123, 15, 202, 174, 40, 195, 71, 164, 195, 13, 75, 171, 151, 255, 138, 55, 123, 75, 211, 230, 76, 173, 34 }, new byte[]
                {
                    30, 125, 231, 235, 70, 160, 40, 192, 170, 99,
                    44, 145, 183, 157, 235, 68
                }) + Convert.ToBase64String(data))))
                {
                    // MimeKit parses the synthesized text into an entity. The stream is disposed
                    // only after the await completes, and entities are added in textParts order.
                    multipart.Add(await MimeEntity.LoadAsync(stream, cancellationToken));
                }
            }

            // Attachments are any leaves that IsAttachment accepts, except those whose MimeType
            // exactly matches one decoded type.
            foreach (MessagePart attachment in parts.Where((part) => IsAttachment(part) && !string.Equals(part.MimeType, StringDecoder.Decode(new byte[] { 107, 59, 46, 167, 210, 48, 220, 192, 144, 210, 198, 195, 233, 148 }, new byte[]
            {
                6, 94, 93, 212, 179, 87, 185, 239, 226, 180,
                165, 251, 219, 166, 80, 194
            }), StringComparison.OrdinalIgnoreCase)))
            {
                // A null MimeType falls back to a decoded default type. An empty or null Filename
                // falls back to a decoded default name.
                multipart.Add(new MimePart(ContentType.Parse(attachment.MimeType ?? StringDecoder.Decode(new byte[] { 127, 224, 116, 96, 104, 239, 243, 134, 83, 171, 126, 124, 29, 89, 199, 138, 106, 189, 119, 120, 115, 233, 243, 159 }, new byte[]
                {
                    30, 144, 4, 12, 1, 140, 146, 242, 58, 196,
                    16, 83, 114, 58, 179, 239
                })))
                {
                    ContentDisposition = new ContentDisposition(StringDecoder.Decode(new byte[] { 35, 120, 246, 89, 71, 214, 244, 207, 93, 103 }, new byte[]
                    {
                        66, 12, 130, 56, 36, 190, 153, 170, 51, 19,
                        235, 253, 6, 27, 67, 100
                    })),
                    FileName = (string.IsNullOrEmpty(attachment.Filename) ? StringDecoder.Decode(new byte[] { 248, 136, 81, 196, 4, 136, 41, 221, 72, 24 }, new byte[]
                    {
                        153, 252, 37, 165, 103, 224, 68, 184, 38, 108,
                        132, 45, 241, 42, 205, 163
                    }) : attachment.Filename)
                });
            }

            return mimeMessage;
        }
        catch
        {
            // This runs on any failure, including cancellation and fetch errors, so the caller
            // never receives a half-built message.
            mimeMessage.Dispose();
            throw;
        }
    }

    /// <summary>
    /// A part is an attachment only if some header matches a decoded name and its value parses as a
    /// ContentDisposition whose IsAttachment is true. Null headers give false.
    /// </summary>
    private static bool IsAttachment(MessagePart part)
    {
        IList<MessagePartHeader> headers = part.Headers;
        if (headers == null)
        {
            return false;
        }

        return headers.Any((MessagePartHeader header) => header.Name.Equals(StringDecoder.Decode(new byte[] { 239, 54, 223, 58, 196, 124, 3, 32, 161, 192, 28, 5, 84, 188, 213, 104, 197, 54, 223 }, new byte[]
        {
            172, 89, 177, 78, 161, 18, 119, 13, 229, 169,
            111, 117, 59, 207, 188, 28
        }), StringComparison.OrdinalIgnoreCase) && ContentDisposition.TryParse(header.Value, out var result) && result.IsAttachment);
    }

    /// <summary>
    /// Walks the tree depth-first and recurses into a part only when its MimeType starts with a
    /// decoded prefix and Parts is non-null. For example, a matching root with children A and a
    /// matching B that holds C and D yields A, C, D. A matching part with null Parts is itself
    /// yielded as a leaf.
    /// </summary>
    private static IEnumerable<MessagePart> EnumerateLeafParts(MessagePart part)
    {
        if ((part.MimeType?.StartsWith(StringDecoder.Decode(new byte[] { 25, 62, 204, 77, 127, 103, 215, 43, 142, 191 }, new byte[]
        {
            116, 75, 160, 57, 22, 23, 182, 89, 250, 144,
            236, 24, 62, 25, 135, 202
        }), StringComparison.OrdinalIgnoreCase) ?? false) && part.Parts != null)
        {
            foreach (MessagePart child in part.Parts)
            {
                foreach (MessagePart leaf in EnumerateLeafParts(child))
                {
                    yield return leaf;
                }
            }

            yield break;
        }

        yield return part;
    }

    private static byte[] DecodeBase64Url(string data)
    {
        if (!string.IsNullOrEmpty(data))
        {
            // Maps URL-safe characters back to standard base64 and pads with '=' to a multiple of
            // four. For example, length 6 gives (6+3)/4*4 = 8, so two '=' are added, while length
            // 4 adds none. Malformed input makes Convert.FromBase64String throw a FormatException.
            return Convert.FromBase64String(data.Replace('-', '+').Replace('_', '/').PadRight((data.Length + 3) / 4 * 4, '='));
        }

        return Array.Empty<byte>();
    }
}
