/*
 * Checks that GmailMessageConverter.ToMimeMessageAsync turns a Gmail API part tree into a MimeKit
 * message. Headers become the message's headers, inline base64url body data is decoded into text
 * parts, and bodies held only by an attachment id are asked for through the fetch callback. The
 * callback records each id it is given, so the test can tell which parts were fetched. The second
 * test passes a callback that throws, so any fetch at all fails it.
 */
using System.Text;
using DrasaVan.Providers.Mail.Gmail;
using Google.Apis.Gmail.v1.Data;
using MimeKit;
using MessagePart = Google.Apis.Gmail.v1.Data.MessagePart;

namespace DrasaVan.Tests.Gmail;

public class GmailMessageConverterTests
{
    /// <summary>
    /// Gmail body data is base64url without padding: standard Base64 with '=' trimmed, '+' turned
    /// into '-' and '/' into '_'. For "a", "YQ==" becomes "YQ".
    /// </summary>
    private static string Base64Url(string text) =>
        Convert.ToBase64String(Encoding.UTF8.GetBytes(text)).TrimEnd('=').Replace('+', '-').Replace('/', '_');

    private static MessagePartHeader H(string name, string value) => new() { Name = name, Value = value };

    [Fact]
    public async Task Gmail_part_tree_becomes_a_mime_message_with_its_text_html_and_attachment()
    {
        // The non-ASCII letters show whether the decoded bytes are read as UTF-8.
        const string plainText = "Grüße aus Köln?>>";
        const string html = "<p>Grüße <b>aus</b> Köln</p>";
        var payload = new MessagePart
        {
            MimeType = "multipart/mixed",
            Headers = [H("Subject", "Quarterly report"), H("From", "Ann <ann@example.org>")],
            Parts =
            [
                new MessagePart
                {
                    MimeType = "multipart/alternative",
                    Parts =
                    [
                        new MessagePart
                        {
                            MimeType = "text/plain",
                            // Gmail's own transfer encoding must not survive: the body is handed over decoded.
                            Headers = [H("Content-Type", "text/plain; charset=UTF-8"), H("Content-Transfer-Encoding", "quoted-printable")],
                            Body = new MessagePartBody { Data = Base64Url(plainText) }
                        },
                        // A large body: no inline data, only an id to fetch it by.
                        new MessagePart { MimeType = "text/html", Body = new MessagePartBody { AttachmentId = "html-1" } }
                    ]
                },
                new MessagePart
                {
                    MimeType = "application/pdf",
                    Filename = "report.pdf",
                    Headers = [H("Content-Type", "application/pdf"), H("Content-Disposition", "attachment; filename=\"report.pdf\"")],
                    Body = new MessagePartBody { AttachmentId = "pdf-1" }
                }
            ]
        };
        var fetched = new List<string>();

        // The callback ignores its second argument and returns the HTML for any id. The assertion
        // on the HTML text therefore also shows that the fetched bytes become that part's content.
        using var message = await GmailMessageConverter.ToMimeMessageAsync(payload, (id, _) =>
        {
            fetched.Add(id);
            return Task.FromResult(Encoding.UTF8.GetBytes(html));
        });

        Assert.Equal("Quarterly report", message.Subject);
        Assert.Equal("ann@example.org", message.From.Mailboxes.Single().Address);
        var texts = message.BodyParts.OfType<TextPart>().ToList();
        Assert.Equal(plainText, texts.Single(t => t.IsPlain).Text);
        Assert.Equal(html, texts.Single(t => t.IsHtml).Text);
        // The attachment is a placeholder (type and name, no content); only text bodies are fetched.
        var attachment = Assert.IsType<MimePart>(message.Attachments.Single());
        Assert.Equal("report.pdf", attachment.FileName);
        Assert.Equal("application/pdf", attachment.ContentType.MimeType);
        Assert.Null(attachment.Content);
        Assert.Equal(["html-1"], fetched);
    }

    [Fact]
    public async Task Part_without_body_data_gives_an_empty_text_body_typed_from_its_mime_type()
    {
        // With no Body and no Parts, the message is this single part, and its MimeType alone
        // decides that it becomes a plain TextPart.
        var payload = new MessagePart { MimeType = "text/plain", Headers = [H("Subject", "Empty")] };

        // This callback throws, so the test fails if a part without an attachment id leads to a
        // fetch.
        using var message = await GmailMessageConverter.ToMimeMessageAsync(payload,
            (_, _) => throw new InvalidOperationException("nothing to fetch"));

        Assert.Equal("Empty", message.Subject);
        var text = Assert.IsType<TextPart>(message.BodyParts.Single());
        Assert.True(text.IsPlain);
        Assert.Equal("", text.Text);
    }
}
