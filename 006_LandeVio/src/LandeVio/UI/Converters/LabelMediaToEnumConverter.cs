/*
 * Converts the label media, stored as a string setting, into the localized display name of a
 * LabelMedia value, and back, through a wrapped EnumDictionaryConverter built once in the
 * constructor. Stored strings are matched by prefix when read and written back as fixed words, so
 * each media kind survives a round trip.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Data;
using System.Globalization;
using LandeVio.Core;
using LandeVio.Core.Label;
using App.Printing;

using Resources = LandeVio.UI.Core.Resources.Strings.General;

namespace LandeVio.UI.Converters
{    
    /// <summary>
    /// converts label media setting to display string
    /// </summary>
    public sealed class LabelMediaToEnumConverter : IValueConverter
    {
        private readonly EnumDictionaryConverter _enumDictionary;
        private readonly ICollection<string> _items;
        /// <summary>
        /// ctor
        /// </summary>
        public LabelMediaToEnumConverter()
        {
            _enumDictionary = new EnumDictionaryConverter(typeof(LabelMedia));
            _enumDictionary.DictionaryName = LandeVio.UI.Core.Resources.Strings.DictionaryNames.EnumDictionary;
            _items = _enumDictionary.DisplayNames;

        }

        #region IValueConverter Members

        ///<summary>
        /// Converts the stored label media setting to its display string.
        ///</summary>
        ///<param name="value">stored label media setting.</param>
        ///<param name="targetType">type requested during the conversion.</param>
        ///<param name="parameter">custom parameter data for conversion.</param>
        ///<param name="culture">culture being used in the conversion.</param>
        ///<returns>display string of the label media.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var val = value as string;
            // Null, an empty string or a non-string value shows as Continuous, as does any string
            // that matches neither prefix below.
            if (string.IsNullOrEmpty(val))
            {
                return _enumDictionary.Convert(LabelMedia.Continuous, targetType, parameter, culture);
            }
            // Prefix matching is case-sensitive. "Linerless" starts with "Liner" and gives
            // Nonremovable, while "Nonliner" does not start with "Liner", so the order of these
            // two tests does not change any result.
            if (val.StartsWith("Liner"))
            {
                return _enumDictionary.Convert(LabelMedia.Nonremovable, targetType, parameter, culture);
            }
            if (val.StartsWith("Nonliner"))
            {
                return _enumDictionary.Convert(LabelMedia.Linered, targetType, parameter, culture);
            }
            return _enumDictionary.Convert(LabelMedia.Continuous, targetType, parameter, culture);
        }

        ///<summary>
        /// Converts the display string back to the stored label media setting.
        ///</summary>
        ///<param name="value">display string of the label media.</param>
        ///<param name="targetType">data type which is requested during the conversion.</param>
        ///<param name="parameter">custom parameter being passed into the converter.</param>
        ///<param name="culture">culture being used in the conversion.</param>
        ///<returns>stored label media setting.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The name is turned into a LabelMedia value by the wrapped dictionary, then into the
            // stored word. In a round trip, Nonremovable is stored as "Linerless", which the
            // "Liner" prefix test maps back to Nonremovable; Linered is stored as "Nonliner",
            // which maps back to Linered.
            var m = (LabelMedia)(_enumDictionary.ConvertBack(value, typeof(LabelMedia), null, culture));
            switch (m)
            {
                case LabelMedia.Nonremovable:
                    return "Linerless";
                case LabelMedia.Linered:
                    return "Nonliner";
                case LabelMedia.Continuous:
                    return "Continuous";
                default:
                    return "Continuous";
            }
        }

        #endregion
    }
}
