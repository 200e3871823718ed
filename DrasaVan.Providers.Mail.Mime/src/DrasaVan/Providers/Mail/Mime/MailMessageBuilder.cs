using MimeKit;
using MimeKit.Utils;
using DrasaVan.Core.Models;

namespace DrasaVan.Providers.Mail.Mime;

/// <summary>Builds the MIME message that the providers send and save as a draft.</summary>
public static class MailMessageBuilder
{
    /// <summary>
    /// From is the account; recipients, subject, threading headers, body and attachments come from
    /// the draft. A new Message-Id and the current date are set on every call.
    /// </summary>
    public static MimeMessage Build(MailDraft draft, MailAccount account)
    {
        var message = new MimeMessage();
        message.From.Add(new MailboxAddress(account.DisplayName, account.EmailAddress));
        message.To.AddRange(ToMailboxes(draft.To));
        message.Cc.AddRange(ToMailboxes(draft.Cc));
        message.Bcc.AddRange(ToMailboxes(draft.Bcc));
        message.ReplyTo.AddRange(ToMailboxes(draft.ReplyTo));
        message.Subject = draft.Subject ?? string.Empty;
        if (!string.IsNullOrEmpty(draft.InReplyToMessageId))
            message.InReplyTo = draft.InReplyToMessageId;
        foreach (var reference in draft.References)
            message.References.Add(reference);
        var domain = account.EmailAddress.Contains('@') ? account.EmailAddress[(account.EmailAddress.IndexOf('@') + 1)..] : "localhost";
        message.MessageId = MimeUtils.GenerateMessageId(domain);
        message.Date = DateTimeOffset.Now;

        var body = new BodyBuilder { TextBody = draft.TextBody ?? string.Empty };
        if (!string.IsNullOrEmpty(draft.HtmlBody))
            body.HtmlBody = draft.HtmlBody;
        foreach (var attachment in draft.Attachments)
            body.Attachments.Add(attachment.FileName, attachment.Content ?? [], ContentType.Parse(attachment.ContentType));
        message.Body = body.ToMessageBody();
        return message;
    }

    private static IEnumerable<InternetAddress> ToMailboxes(IEnumerable<MailAddress> addresses)
        => addresses.Select(a => new MailboxAddress(a.Name, a.Address));
}
