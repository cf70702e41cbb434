/*
 * Holds two converters for ImportType values. ImportTypeToBooleanConverter tells whether a bound
 * value equals the ImportType set on the converter, one way only. ImportTypeToEnumConverter maps
 * values to localized display names and back, through a wrapped EnumDictionaryConverter built once
 * in its constructor.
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
    /// checks whether an import type equals the configured import type
    /// </summary>
    public sealed class ImportTypeToBooleanConverter : IValueConverter
    {
        /// <summary>
        /// import type to compare against
        /// </summary>
        public ImportType ImportType { get; set; }

        #region IValueConverter Members

        ///<summary>
        /// Compares the import type with the configured one.
        ///</summary>
        ///<param name="value">import type to check.</param>
        ///<param name="targetType">type requested during the conversion.</param>
        ///<param name="parameter">custom parameter data for conversion.</param>
        ///<param name="culture">culture being used in the conversion.</param>
        ///<returns>true if the import types are equal.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null gives false instead of reaching the cast, which would throw for null; any other
            // value that is not an ImportType still throws.
            if (value == null)
            {
                return false;
            }
            var typeOfImport = (ImportType)value;
            // Compares with the configured ImportType. If that was never set, it is
            // default(ImportType), the value 0, so only a bound 0 yields true.
            return typeOfImport == ImportType;
        }

        ///<summary>
        /// Not implemented.
        ///</summary>
        ///<param name="value">value produced by the binding target.</param>
        ///<param name="targetType">data type which is requested during the conversion.</param>
        ///<param name="parameter">custom parameter being passed into the converter.</param>
        ///<param name="culture">culture being used in the conversion.</param>
        ///<returns>nothing, always throws.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // One-way only: writing back through this converter throws.
            throw new NotImplementedException();
        }

        #endregion
    }

    /// <summary>
    /// converts import type enum to string
    /// </summary>
    public sealed class ImportTypeToEnumConverter : IValueConverter
    {
        private readonly EnumDictionaryConverter _enumDictionary;
        private readonly ICollection<string> _items;
        /// <summary>
        /// ctor
        /// </summary>
        public ImportTypeToEnumConverter()
        {
            _enumDictionary = new EnumDictionaryConverter(typeof(ImportType));
            _enumDictionary.DictionaryName = LandeVio.UI.Core.Resources.Strings.DictionaryNames.EnumDictionary;
            // Builds the wrapped dictionaries once; every later conversion reuses them.
            _items = _enumDictionary.DisplayNames;

        }

        #region IValueConverter Members

        ///<summary>
        /// Converts the import type value to its display string.
        ///</summary>
        ///<param name="value">import type value.</param>
        ///<param name="targetType">type requested during the conversion.</param>
        ///<param name="parameter">custom parameter data for conversion.</param>
        ///<param name="culture">culture being used in the conversion.</param>
        ///<returns>display string of the import type.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The value must be a boxed ImportType; null or another type makes the cast throw.
            var type = (ImportType)value;
            return _enumDictionary.Convert(type, targetType, parameter, culture);
        }

        ///<summary>
        /// Converts the display string back to the import type value.
        ///</summary>
        ///<param name="value">display string of the import type.</param>
        ///<param name="targetType">data type which is requested during the conversion.</param>
        ///<param name="parameter">custom parameter being passed into the converter.</param>
        ///<param name="culture">culture being used in the conversion.</param>
        ///<returns>import type value.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The name is looked up in the wrapped converter's string-to-value dictionary, and the
            // result is unboxed to ImportType.
            return (ImportType)_enumDictionary.ConvertBack(value, typeof(ImportType), null, culture);
        }

        #endregion
    }
}
