/*
 * Multiplies two bound doubles in a multi-binding; for example, 2.0 and 3.5 give 7.0.
 */
using System;
using System.Windows.Data;
using System.Windows;
using LandeVio.Core.Label;

namespace App.Printing
{
    sealed class MultiplyConverter : IMultiValueConverter
    {
        #region IMultiValueConverter Members

        public object Convert(object[] values, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any count other than two gives null. Both values must be boxed doubles; an int, or
            // DependencyProperty.UnsetValue from a source not yet resolved, fails the cast.
            if (values.Length != 2)
            {
                return null;
            }
            return ((double)values[0] * (double)values[1]);
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
        #endregion
    }
}
