/*
 * Picks the mouse cursor from a busy flag: null or false gives the arrow, and true gives the wait
 * cursor. The class is both a markup extension and a converter, so XAML can use it inline where a
 * converter is expected. ProvideValue always hands out the same instance, so every binding
 * receives one shared object; the class has no fields besides that instance.
 */
using System;
using System.Windows;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Markup;

namespace LandeVio.UI.Converters
{
    public sealed class CursorExtensionConverter : MarkupExtension, IValueConverter
    {
        /// <summary>
        /// Created once, when the class is first used, and returned by every ProvideValue call.
        /// </summary>
        private static readonly CursorExtensionConverter _instance = new CursorExtensionConverter();

        /// <summary>
        /// Provides one instance of the extension converter class for use in a XAML document.
        /// </summary>
        /// <param name="serviceProvider">Service provider object for retrieving referenced services.</param>
        /// <returns>An object that is set on the property where the markup extension is applied.</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            return _instance;
        }

        #region IValueConverter Members

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value produced by the binding source.</param>
        /// <param name="targetType">The type of the binding target property.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.If the method returns null, the valid null value is used.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be null or a boxed bool, since the unboxing cast throws
            // InvalidCastException for any other type. Null is tested first, so an unset flag
            // shows the arrow instead of throwing.
            if (value == null || (bool)value == false)
            {
                return Cursors.Arrow;
            }

            return Cursors.Wait;
        }

        /// <summary>
        /// Converts a value.
        /// </summary>
        /// <param name="value">The value that is produced by the binding target.</param>
        /// <param name="targetType">The type to convert to.</param>
        /// <param name="parameter">The converter parameter to use.</param>
        /// <param name="culture">The culture to use in the converter.</param>
        /// <returns>A converted value.If the method returns null, the valid null value is used.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Only one-way bindings can use this converter, because writing back throws.
            throw new NotImplementedException();
        }

        #endregion
    }
}
