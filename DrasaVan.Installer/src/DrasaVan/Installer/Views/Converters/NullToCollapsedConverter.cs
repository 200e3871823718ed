/*
 * Binding converter to Visibility: null and whitespace-only strings collapse, while every other
 * value, including non-string values such as zero or an empty collection, stays visible.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DrasaVan.Installer.Views.Converters;

/// <summary>値がnullまたは空白だけの文字列なら折りたたむ。</summary>
public sealed class NullToCollapsedConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
        => value is null || (value is string s && string.IsNullOrWhiteSpace(s))
            ? Visibility.Collapsed
            : Visibility.Visible;

    /// <summary>
    /// Back conversion throws, so bindings using this converter must be one-way.
    /// </summary>
    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture)
        => throw new NotSupportedException();
}
