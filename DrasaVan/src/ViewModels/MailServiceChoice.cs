using DrasaVan.Core.Configuration;

namespace DrasaVan.ViewModels;

/// <summary>
/// Represents a selectable mail service option for account creation.
/// </summary>
/// <param name="Kind">The mail service type.</param>
/// <param name="DisplayName">User-facing display name.</param>
public sealed record MailServiceChoice(MailServiceKind Kind, string DisplayName);
