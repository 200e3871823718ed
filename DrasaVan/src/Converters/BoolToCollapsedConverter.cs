/*
 * Turns a bool binding into visibility the inverted way: true gives Collapsed, and false, null or
 * any non-bool value gives Visible. ConvertBack throws, so it only works one-way.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace DrasaVan.Converters;

public sealed class BoolToCollapsedConverter : IValueConverter
{
    public object Convert(object? value, Type targetType, object? parameter, CultureInfo culture)
    {
        return value is bool && (bool)value ? Visibility.Collapsed : Visibility.Visible;
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, CultureInfo culture) {
        throw new NotSupportedException();
    }
}
