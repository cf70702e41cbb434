/*
 * Adapts an enum-to-display-name converter to SqlMode for bindings. Convert turns a mode into its
 * display form and ConvertBack turns a display value back into a SqlMode, both through one
 * EnumDictionaryConverter configured in the constructor.
 */
using System;
using System.Globalization;
using System.Windows.Data;
using LandeVio.UI.Sql;

namespace App.Printing
{
    internal sealed class SqlModeDisplayConverter : IValueConverter
    {
        private readonly EnumDictionaryConverter _converter;

        private readonly System.Collections.Generic.ICollection<string> _displayNames;

        public SqlModeDisplayConverter()
        {
            _converter = new EnumDictionaryConverter(typeof (SqlMode));
            _converter.DictionaryName = "SqlModeItemsSource";
            _displayNames = _converter.DisplayNames;
        }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed SqlMode; any other type throws InvalidCastException here.
            var mode = (SqlMode) value;
            return _converter.Convert(mode, targetType, parameter, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter,
                                  System.Globalization.CultureInfo culture)
        {
            // Always asks for SqlMode with no parameter, ignoring the caller's targetType and
            // parameter.
            return (SqlMode) _converter.ConvertBack(value, typeof (SqlMode), null, culture);
        }

        #endregion
    }
}
