using System;
using System.Globalization;
using System.Windows;
using System.Windows.Data;

namespace LandeVio.UI.Converters
{
    /// <summary>
    /// A base class for a value converter from one type to another; derived converters override
    /// Convert and, where they convert back, ConvertBack.
    /// </summary>
    /// <typeparam name="TFrom">The type being converted from.</typeparam>
    /// <typeparam name="TTo">The type being converted to.</typeparam>
    public abstract class To<TFrom, TTo> : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == DependencyProperty.UnsetValue)
                return DependencyProperty.UnsetValue;
            if (value != null && !(value is TFrom))
                throw new ArgumentException("Expected value to be of type " + typeof(TFrom).Name, "value");
            return Convert(value == null ? default(TFrom) : (TFrom)value, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value != null && !(value is TTo))
                throw new ArgumentException("Expected value to be of type " + typeof(TTo).Name, "value");
            return ConvertBack((TTo)value, culture);
        }

        public abstract TTo Convert(TFrom from, CultureInfo culture);

        public virtual TFrom ConvertBack(TTo to, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// A value converter from two bound values to one value.
    /// </summary>
    public abstract class ToMulti<TFrom1, TFrom2, TTo> : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (Array.IndexOf(values, DependencyProperty.UnsetValue) >= 0)
                return DependencyProperty.UnsetValue;
            if (values.Length != 2 || !(values[0] is TFrom1) || !(values[1] is TFrom2))
                throw new ArgumentException("Expected values of types " + typeof(TFrom1).Name + ", " + typeof(TFrom2).Name, "values");
            return Convert((TFrom1)values[0], (TFrom2)values[1], culture);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            // A text box hands back its text, which a multi-binding does not convert: it is read
            // as TTo in the binding's culture.
            if (value is string && typeof(TTo) != typeof(string))
                value = System.Convert.ChangeType(value, typeof(TTo), culture);
            if (!(value is TTo))
                throw new ArgumentException("Expected value to be of type " + typeof(TTo).Name, "value");
            var tuple = ConvertBack((TTo)value, culture);
            return new object[] { tuple.Item1, tuple.Item2 };
        }

        public abstract TTo Convert(TFrom1 from1, TFrom2 from2, CultureInfo culture);

        public virtual Tuple<TFrom1, TFrom2> ConvertBack(TTo to, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }

    /// <summary>
    /// A value converter from three bound values to one value.
    /// </summary>
    public abstract class ToMulti<TFrom1, TFrom2, TFrom3, TTo> : IMultiValueConverter
    {
        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (Array.IndexOf(values, DependencyProperty.UnsetValue) >= 0)
                return DependencyProperty.UnsetValue;
            if (values.Length != 3 || !(values[0] is TFrom1) || !(values[1] is TFrom2) || !(values[2] is TFrom3))
                throw new ArgumentException("Expected values of types " + typeof(TFrom1).Name + ", " + typeof(TFrom2).Name + ", " + typeof(TFrom3).Name, "values");
            return Convert((TFrom1)values[0], (TFrom2)values[1], (TFrom3)values[2], culture);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            if (!(value is TTo))
                throw new ArgumentException("Expected value to be of type " + typeof(TTo).Name, "value");
            var tuple = ConvertBack((TTo)value, culture);
            return new object[] { tuple.Item1, tuple.Item2, tuple.Item3 };
        }

        public abstract TTo Convert(TFrom1 from1, TFrom2 from2, TFrom3 from3, CultureInfo culture);

        public virtual Tuple<TFrom1, TFrom2, TFrom3> ConvertBack(TTo to, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
