/*
 * Rounds a bound double for display. The unboxing cast throws if the value is null or not a boxed
 * double, and ConvertBack returns null.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace LandeVio.UI.Converters
{
    /// <summary>
    /// Rounds double value (MagLines) to an integer
    /// </summary>
    [ValueConversion(typeof(double),typeof(int))]
    public sealed class DoubleFormatConverter : IValueConverter
    {
        #region IValueConverter Members
        public object Convert(object value, Type targetType, object parameter,
        System.Globalization.CultureInfo culture)
        {
            double maglines = (double)value;
            // Math.Round rounds midpoints to even, so 2.5 becomes 2 and 3.5 becomes 4.
            return Math.Round(maglines);
        }

        public object ConvertBack(object value, Type targetType, object parameter,
        System.Globalization.CultureInfo culture)
        {
            return null;
        }
        #endregion
    }
}
