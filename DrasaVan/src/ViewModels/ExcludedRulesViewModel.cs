/*
 * Shows and edits one account's excluded rules held in a mail cache. ReloadAsync refills Rules
 * from the cache and updates the count and status text. The remove and clear-all commands delete
 * through the cache, then reload and run the optional change callback.
 */
using System;
using System.Threading.Tasks;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;
using ObservableCollections;
using DrasaVan.Core.Abstractions;
using DrasaVan.Core.Threading;

namespace DrasaVan.ViewModels;

public sealed partial class ExcludedRulesViewModel : ObservableObject
{
    private readonly IMailCache _cache;
    private readonly string _accountId;
    private readonly Func<Task>? _onChanged;

    public ObservableList<ExcludedRuleItemViewModel> Rules { get; } = new();

    public NotifyCollectionChangedSynchronizedViewList<ExcludedRuleItemViewModel> RulesView { get; }

    [ObservableProperty] private int _ruleCount;
    [ObservableProperty] private string _title = "[title]";
    [ObservableProperty] private string _statusText = "";

    public ExcludedRulesViewModel(IMailCache cache, string accountId, Func<Task>? onChanged = null)
    {
        _cache = cache;
        _accountId = accountId;
        _onChanged = onChanged;
        // Wraps Rules as a change-notifying view for binding, so edits to Rules reach the UI.
        RulesView = Rules.ToNotifyCollectionChanged();
    }

    [RelayCommand]
    public async Task ReloadAsync()
    {
        StatusText = "[status: loading]";
        try
        {
            var rules = await _cache.GetExcludedRulesAsync(_accountId);
            // Cleared only after the fetch succeeds, so a failed load keeps the old rules listed.
            Rules.Clear();
            foreach (var rule in rules)
            {
                Rules.Add(new ExcludedRuleItemViewModel(rule));
            }

            RuleCount = Rules.Count;
            StatusText = $"{RuleCount}[status: count]";
        }
        catch (Exception ex)
        {
            // Failures end up in the status text instead of being thrown to the caller.
            StatusText = "[status: failed] " + ex.Message;
        }
    }

    [RelayCommand]
    private async Task RemoveRuleAsync(ExcludedRuleItemViewModel? item)
    {
        if (item == null)
        {
            return;
        }

        await _cache.RemoveExcludedRuleAsync(_accountId, item.Rule);

        // Reloads from the cache instead of dropping the item locally, so the list matches what is
        // stored.
        await ReloadAsync();
        await NotifyChangedAsync();
    }

    [RelayCommand]
    private async Task ClearAllAsync()
    {
        // Reads the cache, not the displayed list, so rules not yet loaded are removed too.
        var rules = await _cache.GetExcludedRulesAsync(_accountId);
        foreach (var rule in rules)
        {
            await _cache.RemoveExcludedRuleAsync(_accountId, rule);
        }

        await ReloadAsync();
        await NotifyChangedAsync();
    }

    private Task NotifyChangedAsync()
    {
        // Without a callback, returns a completed task so callers can always await.
        return _onChanged?.Invoke() ?? Task.CompletedTask;
    }
}
