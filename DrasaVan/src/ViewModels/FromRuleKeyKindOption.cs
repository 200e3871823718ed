/*
 * Pairs a FromRuleKeyKind value with the text shown for it.
 */
using DrasaVan.Services;

namespace DrasaVan.ViewModels;

public sealed record FromRuleKeyKindOption(FromRuleKeyKind Value, string Display);
