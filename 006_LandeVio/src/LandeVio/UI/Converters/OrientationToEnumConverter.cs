/*
 * Maps orientation strings to display names of LabelOrientation and back, treating strings that
 * start with "Landscape" as landscape and all other strings as portrait. ConvertBack yields
 * "Landscape" or the empty string, which Convert reads as portrait, so both values round-trip.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using App.Printing;
using LandeVio.Core.Label;

namespace LandeVio.UI.Converters
{
    /// <summary>
    /// Convert orientation strings to display names of <see cref="LabelOrientation"/> values.
    /// </summary>
    public sealed class OrientationToEnumConverter : IValueConverter
    {
        private readonly EnumDictionaryConverter m_converter;
        private readonly ICollection<string> m_displayNames;

        // Constructors
        public OrientationToEnumConverter()
        {
            // Create converter
            m_converter = new EnumDictionaryConverter(typeof(LabelOrientation));
            m_converter.DictionaryName = Application.ResourceAssembly.GetName().Name + ".lang-en-us";
            m_displayNames = m_converter.DisplayNames;
        }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string valueString = value as string;
            // Null or a non-string returns the raw Portrait enum value, not a display name.
            if (valueString == null)
                return LabelOrientation.Portrait;

            if (String.IsNullOrEmpty(valueString))
                return m_converter.Convert(LabelOrientation.Portrait, targetType, parameter, culture);

            // The prefix match is case-sensitive, so "LandscapeLeft" gives Landscape and
            // "landscape" gives Portrait.
            return m_converter.Convert(valueString.StartsWith("Landscape") ? LabelOrientation.Landscape : LabelOrientation.Portrait, targetType, parameter, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast throws if the dictionary converter returns anything other than a
            // LabelOrientation.
            LabelOrientation labelOrientation = (LabelOrientation) m_converter.ConvertBack(value, typeof(LabelOrientation), null, culture);
            return labelOrientation == LabelOrientation.Landscape ? "Landscape" : String.Empty;
        }

        #endregion
    }
}
