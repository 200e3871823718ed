using System.Security.Cryptography;
using System.Text;
using DrasaVan.Core.Models;

namespace DrasaVan.Core.Threading;

/// <summary>
/// One place in a thread tree: a message, or a pure container standing for a message that is
/// referenced but not at hand. Nodes compare by reference, since layouts key dictionaries on them.
/// </summary>
public sealed class MailThreadNode
{
    private readonly List<MailThreadNode> _replies = [];

    internal MailThreadNode(string key) => Key = key;

    /// <summary>The normalised Message-ID (or a stand-in for a message without one).</summary>
    internal string Key { get; }

    /// <summary>The message, or null for a pure container.</summary>
    public MailMessage? Message { get; internal set; }

    public MailThreadNode? Parent { get; private set; }

    public IReadOnlyList<MailThreadNode> Replies => _replies;

    /// <summary>The top of this node's tree.</summary>
    public MailThreadNode Root => Parent is null ? this : Parent.Root;

    /// <summary>The thread's base subject (reply and forward prefixes removed).</summary>
    public string? Subject =>
        Message is not null ? MailTreeBuilder.NormalizeSubject(Message.Subject) : _replies.Select(r => r.Subject).FirstOrDefault();

    /// <summary>The message's time in UTC; a container takes its earliest reply's time.</summary>
    public DateTimeOffset SortAtUtc =>
        Message?.Date.ToUniversalTime() ?? (_replies.Count == 0 ? DateTimeOffset.MinValue : _replies.Min(r => r.SortAtUtc));

    /// <summary>A short stable hash of the message's identity, the same for the same message in any folder.</summary>
    public string PayloadHash => Convert.ToHexString(SHA256.HashData(Encoding.UTF8.GetBytes(Key)), 0, 8);

    /// <summary>This node and every node below it, depth first.</summary>
    public IEnumerable<MailThreadNode> Descendants()
    {
        yield return this;
        foreach (var reply in _replies)
            foreach (var node in reply.Descendants())
                yield return node;
    }

    internal bool IsAncestorOf(MailThreadNode node)
    {
        for (var p = node.Parent; p is not null; p = p.Parent)
            if (ReferenceEquals(p, this)) return true;
        return false;
    }

    internal void SetParent(MailThreadNode? parent)
    {
        Parent?._replies.Remove(this);
        Parent = parent;
        parent?._replies.Add(this);
    }
}
