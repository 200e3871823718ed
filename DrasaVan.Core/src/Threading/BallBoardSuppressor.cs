using System.Collections.Concurrent;
using DrasaVan.Core.Models;

namespace DrasaVan.Core.Threading;

/// <summary>
/// Given a list of threaded messages, a pin index, and the list of
/// excluded-senders rules, return the three Ball-Park columns of
/// <see cref="BallBoardCard"/>s that should be displayed:
/// Action, Waiting, Someday.
/// </summary>
/// <remarks>
/// <list type="number">
///   <item>A card whose sender matches an <see cref="ExcludedRuleKind.From"/>
///   or <see cref="ExcludedRuleKind.Domain"/> rule, or whose subject matches an
///   <see cref="ExcludedRuleKind.Subject"/> rule, is dropped before any pin
///   is consulted.</item>
///   <item>A thread whose unsettled pin is snoozed is left out.</item>
///   <item>Counterparty is the message's sender when it is external, falling
///   back to the first external To/Cc recipient.</item>
/// </list>
/// </remarks>
public static class BallBoardSuppressor
{
    /// <summary>Default page size per ball-park column.</summary>
    public const int DefaultPageSize = 100;

    /// <summary>Shared empty exclusion-rule list for callers that don't supply one.</summary>
    private static readonly IReadOnlyList<ExcludedRule> _emptyRules = Array.Empty<ExcludedRule>();

    /// <summary>
    /// Compute suppressed Ball-Park columns from a thread tree and a pin index,
    /// with no exclusion rules.  Convenience wrapper around the rules-aware
    /// overload.
    /// </summary>
    public static IReadOnlyDictionary<BallBoardColumn, IReadOnlyList<BallBoardCard>> ComputeColumns(
        IEnumerable<MailMessage> messages,
        IReadOnlySet<string> ourSenders,
        IReadOnlyDictionary<string, ThreadPin> pinsByBaseSubject,
        DateTimeOffset now,
        int pageSize = DefaultPageSize) =>
        ComputeColumnsWithRules(
            messages, ourSenders, pinsByBaseSubject, _emptyRules, now, pageSize);

    /// <summary>
    /// Compute suppressed Ball-Park columns from messages, pins, and rules.
    /// </summary>
    /// <param name="messages">Cached inbox messages (or a subset).</param>
    /// <param name="ourSenders">Addresses we treat as "us".</param>
    /// <param name="pinsByBaseSubject">Pins keyed by the thread subject.</param>
    /// <param name="rules">Excluded-senders rules used to suppress cards.</param>
    /// <param name="now">Current time, used to check snoozes.</param>
    /// <param name="pageSize">Cap per column (default 100).</param>
    public static IReadOnlyDictionary<BallBoardColumn, IReadOnlyList<BallBoardCard>> ComputeColumnsWithRules(
        IEnumerable<MailMessage> messages,
        IReadOnlySet<string> ourSenders,
        IReadOnlyDictionary<string, ThreadPin> pinsByBaseSubject,
        IReadOnlyList<ExcludedRule> rules,
        DateTimeOffset now,
        int pageSize = DefaultPageSize)
    {
        // Zero or negative page sizes fall back to the default instead of producing empty columns.
        if (pageSize <= 0) pageSize = DefaultPageSize;

        // One list per column; sorted and truncated at the end.
        var actionCards = new List<BallBoardCard>();
        var waitingCards = new List<BallBoardCard>();
        var somedayCards = new List<BallBoardCard>();

        // Pre-bucket rules so the per-thread work is set lookups.
        // When rules are empty, every set stays empty.
        var fromRules = BucketValues(rules, ExcludedRuleKind.From);
        var domainRules = BucketValues(rules, ExcludedRuleKind.Domain);
        var subjectRules = BucketValues(rules, ExcludedRuleKind.Subject);

        foreach (var node in MailTreeBuilder.FlattenDFS(messages, null))
        {
            var msg = node.Message;
            // A node with no message is skipped here, so it never reaches the rule check or the
            // counterparty lookup, both of which read the message.
            if (msg is null) continue; // Pure container — counts toward the threader but not Ball-Park.

            // Skip rule-excluded senders before doing any pin or
            // detector work.
            if (IsRuleExcluded(msg, fromRules, domainRules, subjectRules)) continue;

            var rawSubject = node.Subject ?? string.Empty;
            ThreadPin? pin = null;
            // An empty subject never looks up a pin, so subject-less threads are always unpinned.
            if (rawSubject.Length > 0)
            {
                pinsByBaseSubject.TryGetValue(rawSubject, out pin);
            }

            // An unsettled pin that is snoozed at this moment hides the card.
            if (pin is not null && !pin.IsSettled && pin.IsSnoozedAt(now)) continue;

            var column = NoReplyClassifier.SuppressedColumn(node, ourSenders, pin?.IsSettled ?? false);
            var counterparty = GetCounterparty(msg, ourSenders);
            var card = new BallBoardCard(rawSubject, msg, counterparty, CountThreadMessages(node.Root), pin);

            // A result outside these three cases drops the card from every column.
            switch (column)
            {
                case DetectorResult.Action:
                    actionCards.Add(card);
                    break;
                case DetectorResult.Waiting:
                    waitingCards.Add(card);
                    break;
                case DetectorResult.Someday:
                    somedayCards.Add(card);
                    break;
            }
        }

        // Sort each column so the page is stable across reloads.
        actionCards.Sort(static (a, b) => a.LatestMessage.Date.CompareTo(b.LatestMessage.Date));
        waitingCards.Sort(static (a, b) => a.LatestMessage.Date.CompareTo(b.LatestMessage.Date));
        // Someday sorts newest settle first; cards without a settle time get MinValue and land at
        // the end of the column.
        somedayCards.Sort(static (a, b) => (b.Pin?.SettledAtUtc ?? DateTimeOffset.MinValue)
                                       .CompareTo(a.Pin?.SettledAtUtc ?? DateTimeOffset.MinValue));

        return new Dictionary<BallBoardColumn, IReadOnlyList<BallBoardCard>>
        {
            [BallBoardColumn.Action]  = Truncate(actionCards,  pageSize),
            [BallBoardColumn.Waiting] = Truncate(waitingCards, pageSize),
            [BallBoardColumn.Someday] = Truncate(somedayCards, pageSize),
        };
    }

    /// <summary>
    /// Return the list itself when it fits in <paramref name="count"/>, otherwise
    /// a fresh <see cref="List{T}"/> holding only the first <paramref name="count"/> cards.
    /// </summary>
    private static IReadOnlyList<BallBoardCard> Truncate(List<BallBoardCard> source, int count)
    {
        // The same list instance is returned when it fits, so callers must not expect a copy.
        if (source.Count <= count) return source;
        // GetRange copies the first count cards, e.g. 250 sorted cards with the default size give
        // the first 100.
        return source.GetRange(0, count);
    }

    /// <summary>
    /// Return true when the message's sender, sender domain or subject matches
    /// an exclusion rule that should suppress the Ball-Park card.
    /// </summary>
    private static bool IsRuleExcluded(
        MailMessage msg,
        IReadOnlySet<string> fromRules,
        IReadOnlySet<string> domainRules,
        IReadOnlySet<string> subjectRules)
    {
        var sender = msg.From?.Address ?? string.Empty;

        // A missing sender becomes the empty string, so it matches only a From rule whose value is
        // empty.
        if (fromRules.Count > 0 && fromRules.Contains(sender))
        {
            return true;
        }

        if (domainRules.Count > 0)
        {
            int at = sender.IndexOf('@');
            // Requires at least one character after the '@'; "bob@" and addresses with no '@'
            // never match a domain rule.
            if (at >= 0 && at < sender.Length - 1)
            {
                var domain = sender[(at + 1)..];
                if (domainRules.Contains(domain))
                {
                    return true;
                }
            }
        }

        if (subjectRules.Count > 0)
        {
            // Subjects are compared after normalisation, so a rule is matched against the
            // normalised form rather than the raw header text.
            var subject = MailTreeBuilder.NormalizeSubject(msg.Subject);
            // An empty normalised subject never matches, even if a rule with an empty value
            // exists.
            if (subject.Length > 0 && subjectRules.Contains(subject))
            {
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Bucket rule values into a case-insensitive set for the requested rule kind.
    /// Returns an empty set when there are no matching rules.
    /// </summary>
    private static IReadOnlySet<string> BucketValues(
        IReadOnlyList<ExcludedRule> rules,
        ExcludedRuleKind kind)
    {
        HashSet<string>? set = null;
        foreach (var rule in rules)
        {
            if (rule.Kind != kind) continue;
            // The set is created only once a matching rule is seen, so kinds with no rules share
            // the static empty set instead of allocating.
            set ??= new(StringComparer.OrdinalIgnoreCase);
            set.Add(rule.Value);
        }
        // The shared empty set is returned for reading only; callers never add to it.
        return set ?? _emptyRuleSet;
    }

    /// <summary>Shared empty case-insensitive set for <see cref="BucketValues"/>.</summary>
    private static readonly IReadOnlySet<string> _emptyRuleSet =
        new HashSet<string>(StringComparer.OrdinalIgnoreCase);

    /// <summary>
    /// Pick the right "who" string for the card.  The message's sender wins
    /// when it is not one of ours; otherwise the first external To/Cc
    /// recipient is used.  Last-resort returns the empty string.
    /// </summary>
    private static string GetCounterparty(MailMessage leaf, IReadOnlySet<string> ourSenders)
    {
        var sender = leaf.From?.Address ?? string.Empty;
        // A sender that is blank or one of ours falls through to the recipients, checked in To
        // order then Cc order.
        if (!string.IsNullOrWhiteSpace(sender) && !IsOurSender(ourSenders, sender))
        {
            return sender;
        }

        foreach (var r in Concat(leaf.To, leaf.Cc))
        {
            var addr = r.Address;
            if (string.IsNullOrWhiteSpace(addr)) continue;
            if (IsOurSender(ourSenders, addr)) continue;
            return addr;
        }

        // The empty string means every address on the message is blank or ours.
        return string.Empty;
    }

    private static IEnumerable<MailAddress> Concat(
        IReadOnlyList<MailAddress> a,
        IReadOnlyList<MailAddress> b)
    {
        foreach (var x in a) yield return x;
        foreach (var x in b) yield return x;
    }

    /// <summary>
    /// True when <paramref name="address"/> is one of ours, compared
    /// case-insensitively whatever comparer the set uses.
    /// </summary>
    private static bool IsOurSender(IReadOnlySet<string> ourSenders, string address)
    {
        // Fast path for a set that already matches case-insensitively; the scan below catches
        // casing differences when the set was built with a case-sensitive comparer.
        if (ourSenders.Contains(address)) return true;
        foreach (var ours in ourSenders)
        {
            if (string.Equals(ours, address, StringComparison.OrdinalIgnoreCase)) return true;
        }
        return false;
    }

    /// <summary>
    /// Counts only nodes that carry a message; pure containers in the subtree are not counted.
    /// </summary>
    private static int CountThreadMessages(MailThreadNode root)
    {
        int n = 0;
        foreach (var node in root.Descendants())
        {
            if (node.Message is not null) n++;
        }
        return n;
    }
}
