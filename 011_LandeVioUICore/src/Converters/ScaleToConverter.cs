/*
 * Multiplies a double by ScaleFactor and divides it back out; with factor 2, 10 becomes 20 and 20
 * returns to 10.
 */
using System;
using System.Globalization;
using System.Windows.Data;

namespace LandeVio.UI.Core.Converters
{
    public sealed class ScaleToConverter : IValueConverter
    {
        public double ScaleFactor { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            var size = (double)value;

            return size * this.ScaleFactor;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Dividing by a zero factor would give infinity or NaN, so zero is returned instead.
            if (this.ScaleFactor == 0)
            {
                return 0D;
            }

            var size = (double)value;
            return size / this.ScaleFactor;
        }
    }
}
