using System.Text;
using System.Text.RegularExpressions;
using DrasaVan.Core.Models;

namespace DrasaVan.Core.Threading;

/// <summary>
/// Builds thread trees from messages by Message-ID, In-Reply-To and References, then (when
/// <see cref="ThreadingOptions.MergeBySubject"/>) hangs a parentless reply under the earlier thread
/// of the same base subject.
/// </summary>
public static class MailTreeBuilder
{
    // One reply or forward prefix, with an optional count: "Re:", "RE[2]:", "Fwd:", "AW:", "返信:".
    private static readonly Regex Prefix = new(
        @"^\s*(?:re|fwd?|aw|wg|sv|vs|tr|rv|返信|転送)\s*(?:\[\d+\]|\(\d+\))?\s*[:：]\s*",
        RegexOptions.IgnoreCase | RegexOptions.CultureInvariant);

    /// <summary>The subject without its leading reply/forward prefixes, with runs of blanks made one.</summary>
    public static string NormalizeSubject(string? subject) => NormalizeSubject(subject, ThreadingOptions.Default);

    private static string NormalizeSubject(string? subject, ThreadingOptions options) => Strip(subject, options, out _);

    private static string Strip(string? subject, ThreadingOptions options, out bool hadPrefix)
    {
        var text = subject ?? string.Empty;
        // Full-width letters and colons (Ｒｅ：) read as their ASCII forms.
        if (options.FoldLookalikeGlyphs) text = text.Normalize(NormalizationForm.FormKC);
        hadPrefix = false;
        for (var depth = 0; depth < options.MaxPrefixDepth; depth++)
        {
            var match = Prefix.Match(text);
            if (!match.Success) break;
            text = text[match.Length..];
            hadPrefix = true;
        }
        return Regex.Replace(text, @"\s+", " ").Trim();
    }

    /// <summary>
    /// Every node of every thread, depth first: threads oldest first, and the replies under each
    /// node oldest first. Pure containers (referenced messages not at hand) are included.
    /// </summary>
    public static IEnumerable<MailThreadNode> FlattenDFS(IEnumerable<MailMessage> messages, ThreadingOptions? options)
    {
        options ??= ThreadingOptions.Default;
        var nodes = new Dictionary<string, MailThreadNode>(StringComparer.OrdinalIgnoreCase);
        MailThreadNode Get(string key) => nodes.TryGetValue(key, out var n) ? n : nodes[key] = new MailThreadNode(key);

        var ordered = messages.OrderBy(m => m.Date).ToList();
        for (var i = 0; i < ordered.Count; i++)
        {
            var message = ordered[i];
            var id = Clean(message.MessageId);
            var node = Get(id ?? $"#{i}:{message.FolderId}/{message.Id}");
            // The same message in two folders (Inbox and Sent) is one node; the first copy is kept.
            if (node.Message is not null) continue;
            node.Message = message;

            var chain = message.References.Select(Clean).OfType<string>().ToList();
            if (Clean(message.InReplyTo) is { } inReplyTo && (chain.Count == 0 || !string.Equals(chain[^1], inReplyTo, StringComparison.OrdinalIgnoreCase)))
                chain.Add(inReplyTo);
            // Each reference is the parent of the next one, unless that one already has a parent.
            for (var j = 1; j < chain.Count; j++)
            {
                var parent = Get(chain[j - 1]);
                var child = Get(chain[j]);
                if (child.Parent is null && !ReferenceEquals(parent, child) && !child.IsAncestorOf(parent)) child.SetParent(parent);
            }
            if (chain.Count > 0)
            {
                var parent = Get(chain[^1]);
                if (!ReferenceEquals(parent, node) && !node.IsAncestorOf(parent)) node.SetParent(parent);
            }
        }

        // A container at the top with one reply adds nothing: its reply becomes the root.
        foreach (var node in nodes.Values.Where(n => n.Parent is null && n.Message is null && n.Replies.Count == 1).ToList())
            node.Replies[0].SetParent(null);

        var roots = nodes.Values.Where(n => n.Parent is null && (n.Message is not null || n.Replies.Count > 0))
            .OrderBy(n => n.SortAtUtc).ToList();
        if (options.MergeBySubject)
        {
            var bySubject = new Dictionary<string, MailThreadNode>(StringComparer.OrdinalIgnoreCase);
            foreach (var root in roots.ToList())
            {
                var subject = Strip(root.Message?.Subject, options, out var isReply);
                if (subject.Length == 0) continue;
                if (isReply && root.Message is not null && bySubject.TryGetValue(subject, out var thread))
                {
                    root.SetParent(thread);
                    roots.Remove(root);
                }
                else bySubject.TryAdd(subject, root);
            }
        }

        return roots.SelectMany(Walk);

        static IEnumerable<MailThreadNode> Walk(MailThreadNode node) =>
            new[] { node }.Concat(node.Replies.OrderBy(r => r.SortAtUtc).SelectMany(Walk));
    }

    private static string? Clean(string? messageId)
    {
        var id = messageId?.Trim().Trim('<', '>').Trim();
        return string.IsNullOrEmpty(id) ? null : id;
    }
}
