/*
 * A XAML markup extension that turns a key into a one-way binding on the LocalizationProvider
 * indexer. Bound text refreshes when the provider raises its indexer change after a language
 * switch.
 */
using System.Windows.Data;
using System.Windows.Markup;

namespace DrasaVan.Installer.Localization;

[MarkupExtensionReturnType(typeof(object))]
public sealed class LocExtension : MarkupExtension
{
    [ConstructorArgument("key")]
    public string Key { get; set; } = string.Empty;

    public LocExtension()
    {
    }

    public LocExtension(string key) => Key = key;

    public override object ProvideValue(IServiceProvider serviceProvider) =>
        new Binding($"[{Key}]")
        {
            Source = LocalizationProvider.Instance,
            Mode = BindingMode.OneWay,
        }.ProvideValue(serviceProvider);
}
