using System;
using System.Globalization;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.Ribbon.Input;

namespace LandeVio.UI.Designer.Behaviors
{
    /// <summary>
    /// Reads the value of a format command: the plain value, or the Value of the ribbon's command
    /// parameter that carries it.
    /// </summary>
    public static class FormatOptionsValueHelper
    {
        public static Brush ExtractBrush(object value)
        {
            value = Unwrap(value);
            if (value is Brush) return (Brush)value;
            if (value is Color) return new SolidColorBrush((Color)value);
            var text = value as string;
            if (!string.IsNullOrEmpty(text))
            {
                try
                {
                    return new SolidColorBrush((Color)ColorConverter.ConvertFromString(text));
                }
                catch (FormatException)
                {
                }
            }
            return null;
        }

        public static FontFamily ExtractFontFamily(object value)
        {
            value = Unwrap(value);
            if (value is FontFamily) return (FontFamily)value;
            var text = value as string;
            return string.IsNullOrEmpty(text) ? null : new FontFamily(text);
        }

        /// <summary>
        /// The font size in pixels; NaN when the value is no number.
        /// </summary>
        public static double ExtractFontSize(object value)
        {
            return ToDouble(Unwrap(value));
        }

        /// <summary>
        /// The step added to the font size; 0 when the value is no number.
        /// </summary>
        public static double ExtractFontSizeStep(object value)
        {
            var step = ToDouble(Unwrap(value));
            return double.IsNaN(step) ? 0d : step;
        }

        private static double ToDouble(object value)
        {
            if (value == null) return double.NaN;
            if (value is double) return (double)value;
            if (value is IConvertible && !(value is string))
            {
                return Convert.ToDouble(value, CultureInfo.InvariantCulture);
            }

            double result;
            return double.TryParse(Convert.ToString(value, CultureInfo.InvariantCulture), NumberStyles.Float, CultureInfo.InvariantCulture, out result)
                ? result
                : double.NaN;
        }

        /// <summary>
        /// Ribbon command parameters carry the chosen value in their Value.
        /// </summary>
        private static object Unwrap(object value)
        {
            var parameter = value as IValueCommandParameter;
            return parameter != null ? parameter.Value : value;
        }
    }
}
