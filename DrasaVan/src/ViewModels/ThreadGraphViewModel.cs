/*
 * Gathers one thread from the mail cache, starting from a seed message, and turns it into graph
 * rows with lanes. LoadAsync finds the account id, asking the cache when none was given.
 * CollectThreadAsync then widens a set of Message-ID, In-Reply-To and References ids over up to
 * three queries. Layout builds a tree from the found messages, takes the seed's root and lays out
 * its lanes. Selecting a row shows the cached plain-text body at once, then replaces it with the
 * loader's body; each new selection cancels the previous load.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using Cysharp.Text;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;
using DrasaVan.Core.Threading;
using DrasaVan.Localization;
using DrasaVan.Services;

namespace DrasaVan.ViewModels;

/// <summary>
/// The thread of one message as a graph: the cached messages linked to it through Message-ID,
/// In-Reply-To and References, laid out by <see cref="MailThreadGraph"/>, oldest first. Selecting a
/// row loads that message's body through the loader the main window hands in (account, folder, uid).
/// </summary>
public sealed partial class ThreadGraphViewModel : ObservableObject
{
    /// <summary>
    /// RelatedLimit is the result limit passed to each cache query. LinkRounds caps how many query
    /// rounds run.
    /// </summary>
    private const int RelatedLimit = 500;
    private const int LinkRounds = 3;

    private readonly IMailCache? _cache;
    private readonly MailMessage _seed;
    private readonly string? _accountId;
    private readonly HashSet<string> _myAddresses;
    private readonly Func<string, string, string, CancellationToken, Task<MailMessage?>> _loadMessageAsync;
    private string? _resolvedAccountId;
    private CancellationTokenSource? _bodyCts;

    public ThreadGraphViewModel(IMailCache? cache, MailMessage seed, string? accountId, IEnumerable<string> myAddresses,
        IWindowService? windows, IThemeService? theme, Func<string, string, string, CancellationToken, Task<MailMessage?>> loadMessageAsync)
    {
        _cache = cache;
        _seed = seed;
        _accountId = accountId;
        // Empty addresses are dropped, and matching ignores case, so a row is marked as the user's
        // own whatever the casing of its From address.
        _myAddresses = new HashSet<string>(myAddresses.Where(a => !string.IsNullOrEmpty(a)), StringComparer.OrdinalIgnoreCase);
        _loadMessageAsync = loadMessageAsync;
        // Any theme other than Light counts as dark; with no theme service the graph is light.
        IsDarkTheme = theme is not null && theme.CurrentTheme != AppTheme.Light;
        Title = string.IsNullOrWhiteSpace(seed.Subject)
            ? Strings.ThreadGraph_Title
            : ZString.Format(Strings.ThreadGraph_TitleWithSubject, seed.Subject);
    }

    public string Title { get; }

    public bool IsDarkTheme { get; }

    public ObservableCollection<ThreadGraphRowViewModel> Rows { get; } = [];

    /// <summary>Width the graph column needs for the widest row.</summary>
    [ObservableProperty] private double _graphWidth = ThreadGraphGeometry.LaneX(1);

    [ObservableProperty] private ThreadGraphRowViewModel? _selectedRow;

    [ObservableProperty] private string _selectedBody = string.Empty;

    [ObservableProperty] private string _statusText = string.Empty;

    /// <summary>Collects the thread from the cache and lays it out; the seed alone without a cache.</summary>
    public async Task LoadAsync(CancellationToken ct = default)
    {
        // Starting with the seed means a missing cache, a missing account or a failed query still
        // shows the seed alone.
        var messages = new List<MailMessage> { _seed };
        try
        {
            var accountId = _accountId;
            if (accountId is null && _cache is not null)
            {
                accountId = await _cache.FindAccountIdAsync(_seed.FolderId, _seed.Id, ct);
            }
            if (_cache is not null && accountId is not null)
            {
                messages = await CollectThreadAsync(_cache, accountId, ct);
            }
            // If anything above throws, this field stays null, and LoadBodyAsync then shows only
            // the cached bodies.
            _resolvedAccountId = accountId;
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            StatusText = ex.Message;
        }
        // Cancellation does not reach this line because it propagates out of the method. Other
        // errors still get a layout, of the seed alone.
        Layout(messages);
    }

    /// <summary>Follows the ids a few rounds, so replies of replies come in too.</summary>
    private async Task<List<MailMessage>> CollectThreadAsync(IMailCache cache, string accountId, CancellationToken ct)
    {
        // Messages are keyed by folder and uid, so one that comes back from several rounds is
        // counted once. Ids ignore case.
        var found = new Dictionary<string, MailMessage>(StringComparer.Ordinal) { [Key(_seed)] = _seed };
        var ids = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
        AddIds(ids, _seed);
        // Stops after three rounds, when there are no ids, or when a round adds no message.
        // Example: seed A finds reply B in round 1, B's ids find C in round 2, and round 3 adds
        // nothing.
        for (int round = 0; round < LinkRounds && ids.Count > 0; round++)
        {
            int before = found.Count;
            // The whole id set is sent each round, so earlier matches come back again and TryAdd
            // ignores them.
            foreach (var message in await cache.GetRelatedMessagesAsync(accountId, ids.ToList(), RelatedLimit, ct))
            {
                found.TryAdd(Key(message), message);
                AddIds(ids, message);
            }
            if (found.Count == before) break;
        }
        return found.Values.ToList();
    }

    private void Layout(IReadOnlyList<MailMessage> messages)
    {
        var nodes = MailTreeBuilder.FlattenDFS(messages, null).ToList();
        // The seed is matched by folder and uid first, then by its Message-ID.
        var seedNode = nodes.FirstOrDefault(n => n.Message is { } m && Key(m) == Key(_seed))
                       ?? nodes.FirstOrDefault(n => n.Message?.MessageId is { } id && id == _seed.MessageId);
        // Only the tree holding the seed is laid out, so found messages in another tree are left
        // out. If the seed is not found, the layout is empty.
        var layout = seedNode is null ? ThreadGraphLayout.Empty : MailThreadGraph.Build([seedNode.Root]);
        Rows.Clear();
        foreach (var row in layout.Rows)
        {
            // Nodes without a message get no row.
            if (row.Node.Message is not { } message) continue;
            Rows.Add(new ThreadGraphRowViewModel(row, message, ReferenceEquals(row.Node, seedNode),
                _myAddresses.Contains(message.From.Address)));
        }
        // Math.Max keeps the graph at least one lane wide, even for an empty layout.
        GraphWidth = ThreadGraphGeometry.LaneX(Math.Max(1, layout.LaneCount));
        // Selecting the seed row starts loading its body through OnSelectedRowChanged.
        SelectedRow = Rows.FirstOrDefault(r => r.IsSeed);
    }

    partial void OnSelectedRowChanged(ThreadGraphRowViewModel? value)
    {
        // Cancelling the earlier load keeps a slow reply for a previous row from replacing the
        // body of the current one.
        _bodyCts?.Cancel();
        _bodyCts = new CancellationTokenSource();
        _ = LoadBodyAsync(value, _bodyCts.Token);
    }

    private async Task LoadBodyAsync(ThreadGraphRowViewModel? row, CancellationToken ct)
    {
        if (row is null)
        {
            SelectedBody = string.Empty;
            return;
        }
        // The cached body shows at once, before the full message arrives.
        SelectedBody = row.Message.GetPlainTextBody();
        if (_resolvedAccountId is null) return;
        try
        {
            var full = await _loadMessageAsync(_resolvedAccountId, row.Message.FolderId, row.Message.Id, ct);
            // The cancellation check drops a result that arrives after the user has picked another
            // row.
            if (!ct.IsCancellationRequested && full is not null) SelectedBody = full.GetPlainTextBody();
        }
        catch (Exception ex) when (ex is not OperationCanceledException)
        {
            // The header's body (often empty) stays; the thread itself is still usable.
        }
        catch (OperationCanceledException)
        {
        }
    }

    private static string Key(MailMessage m) => m.FolderId + "/" + m.Id;

    private static void AddIds(HashSet<string> ids, MailMessage m)
    {
        // Ids are trimmed so the same id with surrounding whitespace is added once.
        if (!string.IsNullOrWhiteSpace(m.MessageId)) ids.Add(m.MessageId.Trim());
        if (!string.IsNullOrWhiteSpace(m.InReplyTo)) ids.Add(m.InReplyTo.Trim());
        foreach (var r in m.References) if (!string.IsNullOrWhiteSpace(r)) ids.Add(r.Trim());
    }
}

/// <summary>One row of the thread graph: the lanes <c>ThreadGraphCell</c> draws and the message beside them.</summary>
public sealed class ThreadGraphRowViewModel
{
    public ThreadGraphRowViewModel(ThreadGraphRow row, MailMessage message, bool isSeed, bool isMine)
    {
        Lane = row.Lane;
        // A missing parent lane becomes -1.
        ParentLane = row.ParentLane ?? -1;
        MergingLanes = row.DuplicateLanes;
        LanesBefore = row.BranchLanes;
        LanesAfter = row.ActiveLanes;
        Message = message;
        IsSeed = isSeed;
        IsMine = isMine;
    }

    public int Lane { get; }

    /// <summary>Below 0 when the node has no parent above it.</summary>
    public int ParentLane { get; }

    public IEnumerable<int> MergingLanes { get; }
    public IEnumerable<int> LanesBefore { get; }
    public IEnumerable<int> LanesAfter { get; }
    public MailMessage Message { get; }
    public bool IsSeed { get; }
    public bool IsMine { get; }
    public bool IsUnread => !Message.IsRead;
    public string From => string.IsNullOrEmpty(Message.From.Name) ? Message.From.Address : Message.From.Name;
    public string Subject => Message.Subject;
    /// <summary>
    /// Shown in local time with the current culture's short date and time.
    /// </summary>
    public string Date => Message.Date.LocalDateTime.ToString("g");
}
