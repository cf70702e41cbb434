/*
 * Maps ImportOptions values to localized display names and back by passing each conversion to a
 * wrapped EnumDictionaryConverter created for that enum. The wrapped dictionaries are built once
 * in the constructor and reused for every binding that shares this instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Data;
using System.Globalization;
using LandeVio.Core;
using App.Printing;

using Resources = LandeVio.UI.Core.Resources.Strings.General;

namespace LandeVio.UI.Converters
{
    /// <summary>
    /// converts import options enum to string
    /// </summary>
    public sealed class ImportOptionsToEnumConverter : IValueConverter
    {
        private readonly EnumDictionaryConverter _enumDictionary;
        private readonly ICollection<string> _items;
        /// <summary>
        /// ctor
        /// </summary>
        public ImportOptionsToEnumConverter()
        {
            _enumDictionary = new EnumDictionaryConverter(typeof(ImportOptions));
            _enumDictionary.DictionaryName = LandeVio.UI.Core.Resources.Strings.DictionaryNames.EnumDictionary;
            // Reading DisplayNames fills both lookup dictionaries up front, and the names are also
            // kept in _items.
            _items = _enumDictionary.DisplayNames;

        }

        #region IValueConverter Members

        ///<summary>
        /// Converts the import options value to its display string.
        ///</summary>
        ///<param name="value">import options value.</param>
        ///<param name="targetType">type requested during the conversion.</param>
        ///<param name="parameter">custom parameter data for conversion.</param>
        ///<param name="culture">culture being used in the conversion.</param>
        ///<returns>display string of the import options.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null is not handled here, unlike in ConvertBack: the value must be a boxed
            // ImportOptions or the cast throws.
            var options = (ImportOptions)value;
            return _enumDictionary.Convert(options, targetType, parameter, culture);
        }

        ///<summary>
        /// Converts the display string back to the import options value.
        ///</summary>
        ///<param name="value">display string of the import options.</param>
        ///<param name="targetType">data type which is requested during the conversion.</param>
        ///<param name="parameter">custom parameter being passed into the converter.</param>
        ///<param name="culture">culture being used in the conversion.</param>
        ///<returns>import options value.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null name returns null instead of reaching the cast below, where unboxing null
            // would throw.
            if (value == null)
            {
                return null;
            }
            // The converter parameter is passed through to the wrapped converter, which does not
            // read it.
            return (ImportOptions)_enumDictionary.ConvertBack(value, typeof(ImportOptions), parameter, culture);
        }

        #endregion
    }
}
