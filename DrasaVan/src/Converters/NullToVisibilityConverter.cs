/*
 * Shows an element only when its bound value is non-null: null maps to Collapsed and any other
 * object maps to Visible. ConvertBack throws, so it only works one-way.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace DrasaVan.Converters;

public sealed class NullToVisibilityConverter : IValueConverter
{
    public object Convert(object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        return value == null ? Visibility.Collapsed : Visibility.Visible;
    }

    public object ConvertBack(object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        throw new NotSupportedException();
    }
}
