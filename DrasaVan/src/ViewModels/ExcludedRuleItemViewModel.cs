/*
 * Wraps one ExcludedRule for display, exposing its kind and value read-only from the rule given at
 * construction.
 */
using DrasaVan.Core.Threading;

namespace DrasaVan.ViewModels;

/// <summary>One exclusion rule in the rules window.</summary>
public sealed class ExcludedRuleItemViewModel
{
    public ExcludedRuleItemViewModel(ExcludedRule rule)
    {
        Rule = rule;
    }

    public ExcludedRule Rule { get; }

    public ExcludedRuleKind Kind => Rule.Kind;

    public string Value => Rule.Value;
}
