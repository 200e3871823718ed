namespace DrasaVan.ViewModels;

/// <summary>One "Label  Value" row of the About section's metadata list.</summary>
public sealed record AboutInfoRow(string Label, string Value);

/// <summary>An open-source dependency entry in the About area.</summary>
public sealed record OssComponent(string Name, string Version, string License, string Url);
