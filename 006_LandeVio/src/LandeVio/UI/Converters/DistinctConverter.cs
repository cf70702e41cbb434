/*
 * Removes duplicate items from any enumerable bound to a list, comparing items by their Equals and
 * GetHashCode. Conversion is one-way, and writing back throws.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Data;

namespace LandeVio.UI.Converters
{
    /// <summary>
    /// Converts enumerable into one containing unique elements.
    /// </summary>
    public sealed class DistinctConverter : IValueConverter
    {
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
            // Null and any non-enumerable value fail the cast and give null. A string is
            // enumerable too, so a string value becomes its distinct characters: "abca" yields
            // 'a', 'b', 'c'.
            var items = value as IEnumerable;
            if (items == null)
                return null;

            // The result is a deferred query, not a list. It runs when the target enumerates it
            // and re-reads the source each time. It raises no change notifications, so later
            // changes to the source reach the target only when the binding converts again.
            return items.Cast<object>().Distinct();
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
            throw new NotImplementedException();
        }
    }
}
