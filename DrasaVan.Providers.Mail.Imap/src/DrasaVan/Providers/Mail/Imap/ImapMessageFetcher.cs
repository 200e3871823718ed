/*
 * Builds a MimeMessage for one IMAP message from a single server round trip for its unique id,
 * body structure and headers, then fills a multipart body. Only the preferred text bodies are
 * downloaded; each non-message attachment becomes a metadata-only part without content. If
 * anything fails after the message exists, the message is disposed and the exception rethrown.
 */
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MailKit;
using MimeKit;

namespace DrasaVan.Providers.Mail.Imap;

public static class ImapMessageFetcher
{
    public static async Task<MimeMessage> FetchMimeMessageAsync(IMailFolder folder, 
                                                                UniqueId uid, 
                                                                CancellationToken cancellationToken = default)
    {
        // Asks only for metadata; body content is fetched later, part by part.
        var summaries = await folder.FetchAsync(new[] { uid }, 
                                                MessageSummaryItems.UniqueId | MessageSummaryItems.BodyStructure | MessageSummaryItems.Headers, 
                                                cancellationToken).ConfigureAwait(false);
        var summary = summaries.FirstOrDefault(s => s.UniqueId == uid);
        // When the server returns no summary for this uid, the method returns null instead of a
        // message.
        if (summary == null)
            return null!;
            
        // A summary without headers cannot seed the message, so the method throws
        // InvalidDataException with the decoded text.
        var headers = summary.Headers ?? throw new InvalidDataException(StringDecoder.Decode(new byte[] { 158, 147, 131, 28, 64, 92, 44, 57, 217, 65, 158, 91, 189, 80, 98, 185, 184, 170, 226, 62, 5, 110, 28, 31, 244, 41, 211, 90, 167, 71, 35, 176, 178, 254, 170, 41, 1, 126, 12, 31, 233, 39 },
                                                                                                 new byte[] { 215, 222, 194, 76, 96, 26, 105, 109, 154, 9, 190, 63, 212, 52, 66, 215 }));
        var message = new MimeMessage(headers);
        var multipart = new Multipart(StringDecoder.Decode(new byte[] { 220, 160, 44, 12, 146 },
                                                           new byte[] { 177, 201, 84, 105, 246, 52, 224, 3, 5, 173, 255, 117, 125, 87, 24, 126 }));
        
        // Everything added below goes into this multipart, so the order of the Add calls sets the
        // order of the body parts.
        message.Body = multipart;

        try
        {
            var textParts = summary.BodyParts.OfType<BodyPartText>().Where(p => !p.IsAttachment).ToList();
            // Picks the first inline text part of the first decoded media type, or falls back to
            // the first inline text part of any kind.
            var plain = textParts.FirstOrDefault(p => p.ContentType.IsMimeType(StringDecoder.Decode(new byte[] { 145, 62, 5, 53 },
                                                                                                    new byte[] { 229, 91, 125, 65, 28, 167, 114, 239, 148, 250, 26, 116, 104, 145, 23, 176 }),
                                                                               StringDecoder.Decode(new byte[] { 0, 172, 144, 215, 9 },
                                                                                                    new byte[] { 112, 192, 241, 190, 103, 180, 195, 123, 82, 83, 54, 27, 111, 213, 236, 120 }))) ?? 
                        textParts.FirstOrDefault();
            // Same choice for the second media type. When neither type matches, both picks are the
            // same first part.
            var html = textParts.FirstOrDefault(p => p.ContentType.IsMimeType(StringDecoder.Decode(new byte[] { 238, 208, 21, 155 },
                                                                                                   new byte[] { 154, 181, 109, 239, 180, 248, 82, 43, 197, 57, 220, 168, 128, 226, 92, 123 }),
                                                                              StringDecoder.Decode(new byte[] { 15, 25, 48, 38 },
                                                                                                   new byte[] { 103, 109, 93, 74, 223, 170, 221, 221, 177, 108, 139, 204, 188, 77, 119, 169 }))) ?? 
                       textParts.FirstOrDefault();

            // Walks textParts rather than the two picks, so a part chosen twice is added once and
            // body-structure order is kept; with no text parts nothing is added.
            foreach (var part in textParts.Where(p => p == plain || p == html))
            {
                var entity = await folder.GetBodyPartAsync(uid, part, cancellationToken).ConfigureAwait(false);
                multipart.Add(entity);
            }

            // Embedded message parts are skipped; every other attachment gets a part with its
            // content type, disposition and file name but no downloaded content.
            foreach (var attachment in summary.Attachments.Where(a => a is not BodyPartMessage))
            {
                var placeholder = new MimePart(attachment.ContentType)
                {
                    ContentDisposition = attachment.ContentDisposition,
                    FileName = attachment.FileName ?? StringDecoder.Decode(new byte[] { 212, 73, 253, 120, 45, 191, 116, 123, 215, 200 },
                                                                           new byte[] { 181, 61, 137, 25, 78, 215, 25, 30, 185, 188, 71, 138, 133, 206, 75, 214 })
                };
                multipart.Add(placeholder);
            }
            return message;
        }
        catch
        {
            // The caller never receives the message on failure, so it is disposed here before the
            // original exception is rethrown.
            message.Dispose();
            throw;
        }
    }
}
