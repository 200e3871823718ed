/*
 * Shows an element only when the bound value is a boxed int equal to zero. Any other number, any
 * other type, or null gives Collapsed, and ConvertBack throws.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace DrasaVan.Converters;

public sealed class ZeroCountToVisibleConverter : IValueConverter
{
    public object Convert(object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        return value is int && (int)value == 0 ? Visibility.Visible : Visibility.Collapsed;
    }

    public object ConvertBack(object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
