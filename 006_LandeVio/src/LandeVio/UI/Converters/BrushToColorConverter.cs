/*
 * Converts between a solid-colour brush and its Color for a binding, in both directions. Anything else
 * yields DependencyProperty.UnsetValue, so WPF uses the target's fallback or default value
 * instead.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;
using System.Windows.Media;

namespace LandeVio.UI.Converters
{
    [ValueConversion(typeof(SolidColorBrush), typeof(Color))]
    public sealed class BrushToColorConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Gradient brushes, image brushes, other non-solid brushes and null all fail the
            // as-cast and end at UnsetValue below.
            var brush = value as SolidColorBrush;
            if (brush != null)
            {
                return brush.Color;
            }

            return DependencyProperty.UnsetValue;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value is Color)
            {
                return new SolidColorBrush((Color)value);
            }

            return DependencyProperty.UnsetValue;
        }
    }
}
