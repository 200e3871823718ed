/*
 * Builds the three columns of one account's ball board by reading recent messages, thread pins and
 * exclusion rules from the cache and handing them to BallBoardSuppressor, then offers commands
 * that settle, snooze, exclude or open a card. Every change command writes to the cache and then
 * goes through ChangedAsync, which recomputes the columns before calling the optional onChanged
 * callback. Without a cache, refreshing, thread updates, exclusions and the rules window all do
 * nothing. The clock is passed in, so the message window, snooze times and settle times follow
 * whatever now function the caller gives.
 */
using System.Collections.ObjectModel;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Models;
using DrasaVan.Core.Threading;
using DrasaVan.Services;

namespace DrasaVan.ViewModels;

/// <summary>
/// The ball board of one account: the recent conversations sorted by whose turn it is (Action:
/// yours, Waiting: theirs, Someday), from <see cref="BallBoardSuppressor"/> over the cache's
/// messages, thread marks (settle, snooze) and exclusion rules.
/// </summary>
public sealed partial class BallBoardViewModel : ObservableObject
{
    /// <summary>
    /// Only these folder kinds feed the board; the cache is asked for messages no older than Window
    /// before now and for at most MessageLimit of them.
    /// </summary>
    private static readonly MailFolderKind[] BoardFolderKinds = [MailFolderKind.Inbox, MailFolderKind.Sent, MailFolderKind.Archive];
    private static readonly TimeSpan Window = TimeSpan.FromDays(60);
    private const int MessageLimit = 5000;

    private readonly IMailCache? _cache;
    private readonly IWindowService _windows;
    private readonly string _accountId;
    private readonly HashSet<string> _myAddresses;
    private readonly Func<MailMessage, Task> _showNext;
    private readonly Func<Task>? _onChanged;
    private readonly Func<DateTimeOffset> _now;

    public BallBoardViewModel(IMailCache? cache, IWindowService windows, string accountId, string[] myAddresses,
        Func<MailMessage, Task> showNext, Func<Task>? onChanged, Func<DateTimeOffset>? now = null)
    {
        _cache = cache;
        _windows = windows;
        _accountId = accountId;
        // Lookups ignore case, so the same address written in different case is one entry.
        _myAddresses = new HashSet<string>(myAddresses, StringComparer.OrdinalIgnoreCase);
        _showNext = showNext;
        _onChanged = onChanged;
        // A caller may pass its own clock; otherwise UTC now is used.
        _now = now ?? (() => DateTimeOffset.UtcNow);
    }

    public ObservableCollection<BallBoardCard> ActionCards { get; } = [];
    public ObservableCollection<BallBoardCard> WaitingCards { get; } = [];
    public ObservableCollection<BallBoardCard> SomedayCards { get; } = [];

    [ObservableProperty] private string _statusText = string.Empty;

    /// <summary>Recomputes the three columns from the cache.</summary>
    public async Task Refresh()
    {
        if (_cache is null) return;
        try
        {
            // Read once, so the message window and the suppressor's sorting use the same instant.
            var now = _now();
            var messages = await _cache.GetMessagesSinceAsync(_accountId, BoardFolderKinds, now - Window, MessageLimit);
            var pins = new Dictionary<string, ThreadPin>(StringComparer.OrdinalIgnoreCase);
            // Pins are keyed by thread root, ignoring case; if two pins share a root, the later
            // one wins.
            foreach (var pin in await _cache.GetThreadPinsAsync(_accountId)) pins[pin.ThreadRootId] = pin;
            var rules = await _cache.GetExcludedRulesAsync(_accountId);
            var columns = BallBoardSuppressor.ComputeColumnsWithRules(messages, _myAddresses, pins, rules, now);
            // Each column is cleared and refilled rather than replaced, so views bound to these
            // collections stay attached.
            Fill(ActionCards, columns[BallBoardColumn.Action]);
            Fill(WaitingCards, columns[BallBoardColumn.Waiting]);
            Fill(SomedayCards, columns[BallBoardColumn.Someday]);
            // Counts in column order Action / Waiting / Someday, for example "3 / 5 / 0".
            StatusText = $"{ActionCards.Count} / {WaitingCards.Count} / {SomedayCards.Count}";
        }
        catch (Exception ex)
        {
            // A failure in any cache read or in the suppressor leaves the columns as they were and
            // shows the error text instead.
            StatusText = ex.Message;
        }
    }

    [RelayCommand]
    private Task ReloadAsync() => Refresh();

    /// <summary>Settles the thread, or un-settles one that already is.</summary>
    [RelayCommand]
    private Task SettleAsync(BallBoardCard? card) =>
        card is null ? Task.CompletedTask : UpdateThreadAsync(card, true, card.Pin?.IsSettled == true ? null : _now(), false, null);

    /// <summary>
    /// An hour after the clock's now; the snooze commands replace only the snooze time and leave
    /// the settled mark untouched.
    /// </summary>
    [RelayCommand]
    private Task SnoozeHourAsync(BallBoardCard? card) => SnoozeAsync(card, _now().AddHours(1));

    [RelayCommand]
    private Task SnoozeTomorrowAsync(BallBoardCard? card) => SnoozeAsync(card, NextLocalMorning(1));

    [RelayCommand]
    private Task SnoozeNextWeekAsync(BallBoardCard? card) => SnoozeAsync(card, NextLocalMorning(7));

    [RelayCommand]
    private Task ExcludeSenderAsync(BallBoardCard? card) => ExcludeAsync(card, ExcludedRuleKind.From, c => Counterpart(c));

    [RelayCommand]
    private Task ExcludeDomainAsync(BallBoardCard? card) => ExcludeAsync(card, ExcludedRuleKind.Domain, c =>
    {
        var address = Counterpart(c);
        // Takes everything after the first @; an address with no @ gives an empty domain, which
        // ExcludeAsync then ignores.
        int at = address.IndexOf('@');
        return at >= 0 ? address[(at + 1)..] : string.Empty;
    });

    [RelayCommand]
    private Task ExcludeSubjectAsync(BallBoardCard? card) =>
        ExcludeAsync(card, ExcludedRuleKind.Subject, c => MailTreeBuilder.NormalizeSubject(c.LatestMessage.Subject));

    [RelayCommand]
    private Task OpenAsync(BallBoardCard? card) => card is null ? Task.CompletedTask : _showNext(card.LatestMessage);

    /// <summary>Opens the oldest conversation waiting for you.</summary>
    [RelayCommand]
    private Task OpenNextAsync() => OpenAsync(ActionCards.FirstOrDefault());

    [RelayCommand]
    private void ShowExcludedRules()
    {
        if (_cache is null) return;
        // The rules window is given ChangedAsync as its callback, which refreshes this board and
        // then notifies onChanged.
        _windows.ShowExcludedRules(new ExcludedRulesViewModel(_cache, _accountId, ChangedAsync));
    }

    private Task SnoozeAsync(BallBoardCard? card, DateTimeOffset until) =>
        card is null ? Task.CompletedTask : UpdateThreadAsync(card, false, null, true, until);

    /// <summary>
    /// replaceSettled and replaceSnoozed choose which mark the cache overwrites; settling passes
    /// null with its flag set when the card is already settled, which is how the summary's
    /// un-settling is done.
    /// </summary>
    private async Task UpdateThreadAsync(BallBoardCard card, bool replaceSettled, DateTimeOffset? settled, bool replaceSnoozed, DateTimeOffset? snoozed)
    {
        // A card without a thread root has nothing to mark, so nothing is written and nothing
        // refreshes.
        if (_cache is null || string.IsNullOrEmpty(card.ThreadRootId)) return;
        await _cache.UpdateThreadStateAsync(_accountId, card.ThreadRootId, replaceSettled, settled, replaceSnoozed, snoozed);
        await ChangedAsync();
    }

    private async Task ExcludeAsync(BallBoardCard? card, ExcludedRuleKind kind, Func<BallBoardCard, string> valueOf)
    {
        if (_cache is null || card is null) return;
        var value = valueOf(card);
        // A blank value, such as the domain of an address with no @, adds no rule.
        if (string.IsNullOrWhiteSpace(value)) return;
        await _cache.AddExcludedRuleAsync(_accountId, new ExcludedRule(kind, value), _now());
        await ChangedAsync();
    }

    private async Task ChangedAsync()
    {
        await Refresh();
        // Refresh runs first, so the board shows the change before the outside callback runs.
        if (_onChanged is not null) await _onChanged();
    }

    /// <summary>
    /// Falls back to the latest message's sender when the card has no counterpart address.
    /// </summary>
    private static string Counterpart(BallBoardCard card) =>
        string.IsNullOrEmpty(card.CounterpartAddress) ? card.LatestMessage.From.Address : card.CounterpartAddress;

    /// <summary>08:00 local time <paramref name="days"/> days from today.</summary>
    private DateTimeOffset NextLocalMorning(int days)
    {
        var local = _now().ToLocalTime();
        // Example: at 21:30 local with days 1, this gives 08:00 on the next calendar day, built
        // with the current local offset and then turned into UTC.
        var morning = new DateTimeOffset(local.Date.AddDays(days).AddHours(8), local.Offset);
        return morning.ToUniversalTime();
    }

    private static void Fill(ObservableCollection<BallBoardCard> target, IReadOnlyList<BallBoardCard> cards)
    {
        target.Clear();
        foreach (var card in cards) target.Add(card);
    }
}
