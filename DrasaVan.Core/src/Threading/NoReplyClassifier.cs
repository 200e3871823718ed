using System.Text.RegularExpressions;
using DrasaVan.Core.Models;

namespace DrasaVan.Core.Threading;

/// <summary>
/// Judges which side of the court a thread's ball is on. Only the thread's last word gets a
/// column: ours waits for them, theirs needs action, and a settled thread or mail that expects no
/// reply (no-reply senders, mailing lists, automatic mail) goes to Someday.
/// </summary>
public static class NoReplyClassifier
{
    private static readonly Regex NoReplySender = new(
        @"^(no-?reply|do-?not-?reply|donotreply|mailer-daemon|postmaster|bounce[s]?|notifications?)([+.\-_@]|$)",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

    public static DetectorResult SuppressedColumn(MailThreadNode node, IReadOnlySet<string> ourSenders, bool isSettled)
    {
        var message = node.Message;
        if (message is null) return DetectorResult.None;
        // The newest message of the tree speaks for the thread; the other nodes stay off the board.
        var last = node.Root.Descendants().Where(n => n.Message is not null).MaxBy(n => n.Message!.Date);
        if (!ReferenceEquals(last, node)) return DetectorResult.None;
        if (isSettled) return DetectorResult.Someday;
        var sender = message.From?.Address ?? string.Empty;
        if (ourSenders.Contains(sender) || ourSenders.Any(o => string.Equals(o, sender, StringComparison.OrdinalIgnoreCase)))
            return DetectorResult.Waiting;
        return ExpectsNoReply(message) ? DetectorResult.Someday : DetectorResult.Action;
    }

    /// <summary>True for mail nobody answers: a no-reply sender, a list, or an automatic message.</summary>
    private static bool ExpectsNoReply(MailMessage message)
    {
        if (NoReplySender.IsMatch(message.From?.Address ?? string.Empty)) return true;
        if (!string.IsNullOrWhiteSpace(message.ListUnsubscribe)) return true;
        var bulk = message.BulkSignals;
        if (bulk is null) return false;
        return !string.IsNullOrWhiteSpace(bulk.ListId)
            || bulk.Precedence is { } p && (p.Equals("bulk", StringComparison.OrdinalIgnoreCase) || p.Equals("list", StringComparison.OrdinalIgnoreCase) || p.Equals("junk", StringComparison.OrdinalIgnoreCase))
            || bulk.AutoSubmitted is { Length: > 0 } a && !a.Equals("no", StringComparison.OrdinalIgnoreCase);
    }
}
