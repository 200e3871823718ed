namespace DrasaVan.Core.Threading;

/// <summary>What an exclusion rule compares: the sender's address, its domain, or the subject.</summary>
public enum ExcludedRuleKind
{
    From,
    Domain,
    Subject,
}

/// <summary>A rule that keeps matching conversations off the ball board; stored by kind name.</summary>
public sealed record ExcludedRule(ExcludedRuleKind Kind, string Value);
