/*
 * Maps a bool binding to visibility: true shows the element, and anything else hides it. The
 * converter parameter decides whether hiding uses Hidden or Collapsed. ConvertBack throws, so it
 * only works one-way.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace DrasaVan.Converters;

public sealed class BoolToVisibilityConverter : IValueConverter
{
    public object Convert(object? value, Type? targetType, object? parameter, System.Globalization.CultureInfo culture)
    {
        // Only a boxed true counts as true; null, false and non-bool values all fall through to
        // the hiding branch.
        if (value is bool && (bool)value)
        {
            return Visibility.Visible;
        }

        // The parameter is compared ordinally, ignoring case, with a decoded string. A match gives
        // Hidden, which keeps the element's layout space; any other parameter gives Collapsed,
        // which removes the element from layout.
        return string.Equals(parameter as string, StringDecoder.Decode(new byte[] {
                                185,
                                141,
                                138,
                                96,
                                9,
                                66}, new byte[] {
                                241,
                                228,
                                238,
                                4,
                                108,
                                44,
                                212,
                                60,
                                47,
                                211,
                                244,
                                0,
                                227,
                                51,
                                232,
                                144}), StringComparison.OrdinalIgnoreCase) ? Visibility.Hidden : Visibility.Collapsed;
    }

    public object ConvertBack(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture) {
        throw new NotSupportedException();
    }
}
