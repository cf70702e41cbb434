/*
 * Maps Encoding values to localized display names and back. Every conversion is passed to a
 * wrapped EnumDictionaryConverter built for the Encoding type, so the names come from that
 * converter's attribute, override and resource lookups.
 */
using System;
using System.Collections.Generic;
using System.Windows.Data;
using System.Globalization;
using LandeVio.Core;
using App.Printing;

using Resources = LandeVio.UI.Core.Resources.Strings.General;

namespace LandeVio.UI.Converters
{
    /// <summary>
    /// converts encoding enum to string
    /// </summary>
    public sealed class EncodingToEnumConverter : IValueConverter
    {
        private readonly EnumDictionaryConverter _enumDictionary;
        private readonly ICollection<string> _items;
        /// <summary>
        /// ctor
        /// </summary>
        public EncodingToEnumConverter()
        {
            _enumDictionary = new EnumDictionaryConverter(typeof(Encoding));
            _enumDictionary.DictionaryName = LandeVio.UI.Core.Resources.Strings.DictionaryNames.EnumDictionary;
            // Reading DisplayNames builds the value-to-name and name-to-value dictionaries now, so
            // the first conversion does not have to.
            _items = _enumDictionary.DisplayNames;

        }

        #region IValueConverter Members

        ///<summary>
        /// Converts the encoding value to its display string.
        ///</summary>
        ///<param name="value">encoding value.</param>
        ///<param name="targetType">type requested during the conversion.</param>
        ///<param name="parameter">custom parameter data for conversion.</param>
        ///<param name="culture">culture being used in the conversion.</param>
        ///<returns>display string of the encoding.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed Encoding; null or any other type makes the cast throw.
            var encoding = (Encoding)value;
            return _enumDictionary.Convert(encoding, targetType, parameter, culture);
        }

        ///<summary>
        /// Converts the display string back to the encoding value.
        ///</summary>
        ///<param name="value">display string of the encoding.</param>
        ///<param name="targetType">data type which is requested during the conversion.</param>
        ///<param name="parameter">custom parameter being passed into the converter.</param>
        ///<param name="culture">culture being used in the conversion.</param>
        ///<returns>encoding value.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The parameter is not forwarded; null is passed instead, and the wrapped converter
            // does not read it either way.
            return (Encoding)_enumDictionary.ConvertBack(value, typeof(Encoding), null, culture);

        }

        #endregion
    }
}
