/*
 * Binding converter that wraps a Color in a new SolidColorBrush on each call; any other input type
 * makes the cast throw.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using System.Windows.Media;

namespace LandeVio.UI.Core.Converters
{
    public sealed class ColorToSolidColorBrushConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var color = (Color)value;

            var brush = new SolidColorBrush(color);

            return brush;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Conversion works one way only, so converting a brush back throws.
            throw new NotImplementedException();
        }
    }
}
