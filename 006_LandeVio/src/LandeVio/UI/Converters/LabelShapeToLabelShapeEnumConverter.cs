/*
 * Maps label shape strings to display names of LabelShape and back, treating any string that
 * starts with "Circle" as an ellipse and everything else as a rectangle. ConvertBack turns a
 * display name into a shape and then into "Circle" or an empty string, and Convert reads either
 * one back as the same shape.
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
    /// Convert label shape strings to display names of <see cref="LabelShape"/> values.
    /// </summary>
    public sealed class LabelShapeToLabelShapeEnumConverter : IValueConverter
    {
        /// <summary>
        /// Shared by both directions and set up in the constructor with the LabelShape enum and the
        /// resource dictionary name.
        /// </summary>
        private readonly EnumDictionaryConverter m_converter;
        private readonly ICollection<string> m_displayNames;

        // Constructors
        public LabelShapeToLabelShapeEnumConverter()
        {
            // Create converter
            m_converter = new EnumDictionaryConverter(typeof(LabelShape));
            m_converter.DictionaryName = Application.ResourceAssembly.GetName().Name + ".lang-en-us";
            m_displayNames = m_converter.DisplayNames;
        }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string valueString = value as string;
            // A non-string value returns the raw LabelShape.Rectangle enum value, not its display name;
            // only string input goes through the dictionary.
            if (valueString == null)
                return LabelShape.Rectangle;

            // Reached only for the empty string, since null was handled above; empty means
            // Rectangle.
            if (String.IsNullOrEmpty(valueString))
                return m_converter.Convert(LabelShape.Rectangle, targetType, parameter, culture);

            // StartsWith is case-sensitive, so "CircleSmall" gives Ellipse while "circle" or
            // "Oval" gives Rectangle.
            return m_converter.Convert(valueString.StartsWith("Circle") ? LabelShape.Ellipse : LabelShape.Rectangle, targetType, parameter, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // The cast throws if the dictionary converter returns anything other than a
            // LabelShape.
            LabelShape labelShape = (LabelShape) m_converter.ConvertBack(value, typeof(LabelShape), null, culture);
            return labelShape == LabelShape.Ellipse ? "Circle" : String.Empty;
        }

        #endregion
    }
}
