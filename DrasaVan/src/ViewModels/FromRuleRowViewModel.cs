/*
 * Holds one row's key kind, key text (initially empty) and nullable account, each generated
 * property raising change notifications when set.
 */
using CommunityToolkit.Mvvm.ComponentModel;

using DrasaVan.Services;

namespace DrasaVan.ViewModels;

public sealed partial class FromRuleRowViewModel : ObservableObject
{
	[ObservableProperty]
	public partial FromRuleKeyKind KeyKind { get; set; }

	[ObservableProperty]
	public partial string Key { get; set; } = string.Empty;

	[ObservableProperty]
	public partial AccountViewModel? Account { get; set; }
}
