/*
 * Converts the feed direction, stored as a string setting, into the localized display name of a
 * LabelFeed value, and back. The stored strings "Normal" and "Foward" map to LabelFeed.Normal and
 * LabelFeed.Reverse. The names themselves come from a wrapped EnumDictionaryConverter built once
 * in the constructor.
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
    /// converts feed direction setting to display string
    /// </summary>
    public sealed class FeedDirectionToEnumConverter : IValueConverter
    {
        private readonly EnumDictionaryConverter _enumDictionary;
        private readonly ICollection<string> _items;
        /// <summary>
        /// ctor
        /// </summary>
        public FeedDirectionToEnumConverter()
        {
            _enumDictionary = new EnumDictionaryConverter(typeof(LabelFeed));
            _enumDictionary.DictionaryName = LandeVio.UI.Core.Resources.Strings.DictionaryNames.EnumDictionary;
            // Builds the wrapped converter's dictionaries now, and keeps the display names in
            // _items.
            _items = _enumDictionary.DisplayNames;

        }

        #region IValueConverter Members

        ///<summary>
        /// Converts the stored feed direction setting to its display string.
        ///</summary>
        ///<param name="value">stored feed direction setting.</param>
        ///<param name="targetType">type requested during the conversion.</param>
        ///<param name="parameter">custom parameter data for conversion.</param>
        ///<param name="culture">culture being used in the conversion.</param>
        ///<returns>display string of the feed direction.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var val = value as string;
            // Null, an empty string and any non-string value all show as Normal.
            if (string.IsNullOrEmpty(val))
            {
                return _enumDictionary.Convert(LabelFeed.Normal, targetType, parameter, culture);
            }
            // The match is exact and case-sensitive: "Foward" gives Reverse, while "forward" or
            // "Reversed" fall through to Normal.
            switch (val)
            {
                case "Normal":
                    return _enumDictionary.Convert(LabelFeed.Normal, targetType, parameter, culture);
                case "Foward":
                    return _enumDictionary.Convert(LabelFeed.Reverse, targetType, parameter, culture);
            }

            return _enumDictionary.Convert(LabelFeed.Normal, targetType, parameter, culture);
        }

        ///<summary>
        /// Converts the display string back to the stored feed direction setting.
        ///</summary>
        ///<param name="value">display string of the feed direction.</param>
        ///<param name="targetType">data type which is requested during the conversion.</param>
        ///<param name="parameter">custom parameter being passed into the converter.</param>
        ///<param name="culture">culture being used in the conversion.</param>
        ///<returns>stored feed direction setting.</returns>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Null returns null before the cast below, since unboxing null into LabelFeed would
            // throw.
            if (value == null) {
                return null;
            }
            // The display name is mapped to a LabelFeed value and then to the stored string, so a
            // round trip is stable. For example, Reverse shows its name, the name comes back as
            // "Foward", and Convert maps "Foward" to Reverse again.
            var f = (LabelFeed)(_enumDictionary.ConvertBack(value, typeof(LabelFeed), null, culture));
            switch (f) {
                case LabelFeed.Normal:
                    return "Normal";
                case LabelFeed.Reverse:
                    return "Foward";
                default:
                    return "Normal"; ;
            }
        }

        #endregion
    }
}
