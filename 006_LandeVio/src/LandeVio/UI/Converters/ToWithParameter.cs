using System;
using System.Globalization;
using System.Windows.Data;

namespace LandeVio.UI.Converters
{
    /// <summary>
    /// A base class for a value converter that takes a converter parameter.
    /// </summary>
    /// <typeparam name="TFrom">The type being converted from.</typeparam>
    /// <typeparam name="TTo">The type being converted to.</typeparam>
    /// <typeparam name="TParameter">The type of the converter parameter.</typeparam>
    public class ToWithParameter<TFrom, TTo, TParameter> : IValueConverter
    {
        #region Constructors

        /// <summary>
        /// Creates a new <see cref="ToWithParameter{TFrom,TTo,TParameter}"/>.
        /// </summary>
        protected ToWithParameter()
        {
            // Null values are rejected unless a derived converter or XAML sets AllowNull.
            AllowNull = false;
        }

        #endregion

        #region Properties

        /// <summary>
        /// If true, allow null values to be converted.
        /// </summary>
        public bool AllowNull { get; set; }
        #endregion

        #region Methods

        /// <summary>
        /// Checks run in order: null value, then parameter type, then value type. The parameter
        /// must always be a TParameter, so a missing parameter throws even when AllowNull is true.
        /// </summary>
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
                if (!AllowNull)
                    throw new ArgumentNullException("value");

            if (!(parameter is TParameter))
                throw new ArgumentException("Expected converter parameter to be of type " +
                                            typeof(TParameter).Name, "parameter");

            if (value != null)
                if (!(value is TFrom))
                    throw new ArgumentException("Expected value to be of type " + typeof(TFrom).Name,
                                                "value");
            return Convert(value == null ? default(TFrom) : (TFrom)value, (TParameter)parameter);
        }

        /// <summary>
        /// Derived converters override this; the base version always throws.
        /// </summary>
        protected virtual TTo Convert(TFrom from, TParameter parameter)
        {
            throw new NotSupportedException();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
