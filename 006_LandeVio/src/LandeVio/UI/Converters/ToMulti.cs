using System;
using System.Linq;
using System.Windows;
using System.Windows.Data;

namespace LandeVio.UI.Converters
{
    /// <summary>
    /// A value converter that converts from multiple values on a target to a single value.
    /// </summary>
    /// <typeparam name="TFrom1">The from type for the first bound value.</typeparam>
    /// <typeparam name="TFrom2">The from type for the second bound value.</typeparam>
    /// <typeparam name="TFrom3">The from type for the third bound value.</typeparam>
    /// <typeparam name="TFrom4">The from type for the fourth bound value.</typeparam>
    /// <typeparam name="TTo">The to type of this value converter.</typeparam>
    public sealed class ToMulti<TFrom1, TFrom2, TFrom3, TFrom4, TTo> :
        IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, 
            System.Globalization.CultureInfo culture)
        {
            // Check for UnsetValue, which signals to the binding to use the fallback value.  This is
            // needed since WPF might provide this in our Convert implementation.
            if (values.Where(value => value == DependencyProperty.UnsetValue).Any())
            {
                return DependencyProperty.UnsetValue;
            }

            // Validate that the values we got match the expected types, so that in Convert we can cast
            // without checking.
            ValidateValuesLength(values);
            // The length is checked first so that the type checks can index positions 0 to 3
            // without going out of range.
            ValidateValueTypes(values);
            // The casts cannot fail here because each position was just checked against its
            // expected type.
            return Convert((TFrom1)values[0], (TFrom2)values[1], (TFrom3)values[2], (TFrom4)values[3], culture);
        }

        /// <summary>
        /// Converts from the specified values to a single value, using the specified culture.
        /// </summary>
        /// <param name="from1">The first bound value.</param>
        /// <param name="from2">The second bound value.</param>
        /// <param name="from3">The third bound value.</param>
        /// <param name="from4">The fourth bound value.</param>
        /// <param name="culture">The culture to use for the value conversion.</param>
        /// <returns>The result of the conversions, which is a single TTo value.</returns>
        public TTo Convert(TFrom1 from1, TFrom2 from2, TFrom3 from3, TFrom4 from4, 
            System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Validates the size and value types for the specified values, throwing an exception if bad.
        /// </summary>
        /// <param name="values">
        /// The array of values, which should never be null or empty due to framework validation.
        /// </param>
        private static void ValidateValuesLength(object[] values)
        {
            // Exactly four values are required, one per type parameter in order; a binding with
            // more or fewer sources throws.
            if (values.Length != 4)
            {
                throw new ArgumentException("Exactly 4 bound values is required.", "values");
            }
        }

        /// <summary>
        /// Validates the types for the specified values, throwing an exception if bad.
        /// </summary>
        /// <param name="values">The array of values, which should never be null or empty.</param>
        private static void ValidateValueTypes(object[] values)
        {
            // A null value at any position fails its is-check and throws, even when the type
            // parameter is a reference type.
            if (!(values[0] is TFrom1))
            {
                throw new ArgumentException("Expected value at position 0 to be of type " + typeof(TFrom1).Name);
            }

            if (!(values[1] is TFrom2))
            {
                throw new ArgumentException("Expected value at position 1 to be of type " + typeof(TFrom2).Name);
            }
            if (!(values[2] is TFrom3))
            {
                throw new ArgumentException("Expected value at position 2 to be of type " + typeof(TFrom3).Name);
            }

            if (!(values[3] is TFrom4))
            {
                throw new ArgumentException("Expected value at position 3 to be of type " + typeof(TFrom4).Name);
            }
        }
        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, 
            System.Globalization.CultureInfo culture)
        {
            ValidateValueType(value);
            var tuple = ConvertBack((TTo)value, culture);
            // The tuple items are returned in the same order the bound values arrive in Convert.
            return new object[] {tuple.Item1, tuple.Item2, tuple.Item3, tuple.Item4};
        }

        public Tuple<TFrom1, TFrom2, TFrom3, TFrom4> ConvertBack(TTo to,
            System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        private static void ValidateValueType(object value)
        {
            // A null value fails this check, so a null target value always throws instead of
            // converting back.
            if (!(value is TTo))
            {
                throw new ArgumentException("Expected value to be of type " + typeof(TTo).Name);
            }
        }
        #endregion
    }
}
