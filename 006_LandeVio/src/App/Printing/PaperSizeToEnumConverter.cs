/*
 * Translates between paper-size names stored as strings and the display names of LabelPaperSizes
 * for a WPF binding. Convert maps the name to an enum value and passes it to an
 * EnumDictionaryConverter. ConvertBack asks that same converter for the enum value behind a
 * display name and maps it back to the name string. Both directions share the one dictionary
 * converter built in the constructor, so a name such as "A4" goes A4 → display name → A4 → "A4".
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using LandeVio.Core.Label;

namespace App.Printing
{
    internal sealed class PaperSizeToEnumConverter : IValueConverter
    {
        /// <summary>
        /// Created once per instance and used by both Convert and ConvertBack; it holds the enum
        /// type and the resource dictionary that the conversions go through.
        /// </summary>
        private readonly EnumDictionaryConverter m_converter;
        private readonly ICollection<string> m_displayNames;

        // Constructors
        public PaperSizeToEnumConverter()
        {
            // Create converter
            m_converter = new EnumDictionaryConverter(typeof(LabelPaperSizes));
            // The dictionary name is the resource assembly's simple name plus ".lang-en-us", and
            // it is set before DisplayNames is read on the next line.
            m_converter.DictionaryName = Application.ResourceAssembly.GetName().Name + ".lang-en-us";
            m_displayNames = m_converter.DisplayNames;
        }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // A null or non-string value becomes null here and is shown as Custom.
            var labelPaperSize = value as string;
            if (labelPaperSize == null)
                return m_converter.Convert(LabelPaperSizes.Custom, targetType, parameter, culture);
            // Matching is exact and case-sensitive, so "a4" or any name not listed, including
            // "Custom" itself, falls to the default and shows as Custom.
            switch (labelPaperSize)
            {
                case "Letter":
                    return m_converter.Convert(LabelPaperSizes.Letter, targetType, parameter, culture);
                case "LetterRotated":
                    return m_converter.Convert(LabelPaperSizes.LetterRotated, targetType, parameter, culture);
                case "Legal":
                    return m_converter.Convert(LabelPaperSizes.Legal, targetType, parameter, culture);
                case "LegalRotated":
                    return m_converter.Convert(LabelPaperSizes.LegalRotated, targetType, parameter, culture);
                case "A4":
                    return m_converter.Convert(LabelPaperSizes.A4, targetType, parameter, culture);
                case "A4Rotated":
                    return m_converter.Convert(LabelPaperSizes.A4Rotated, targetType, parameter, culture);
                case "A3":
                    return m_converter.Convert(LabelPaperSizes.A3, targetType, parameter, culture);
                case "A5Rotated":
                    return m_converter.Convert(LabelPaperSizes.A5, targetType, parameter, culture);
                case "A6":
                    return m_converter.Convert(LabelPaperSizes.A6, targetType, parameter, culture);
                case "A6Rotated":
                    return m_converter.Convert(LabelPaperSizes.A6Rotated, targetType, parameter, culture);
                case "B4":
                    return m_converter.Convert(LabelPaperSizes.B4, targetType, parameter, culture);
                default:
                    return m_converter.Convert(LabelPaperSizes.Custom, targetType, parameter, culture);
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // UnsetValue tells the binding that no value was produced, so nothing is written back
            // to the source.
            if (value == null)
                return DependencyProperty.UnsetValue;

            // The cast throws InvalidCastException if the dictionary converter returns anything
            // other than a LabelPaperSizes value.
            var displayName = (LabelPaperSizes) m_converter.ConvertBack(value, typeof (LabelPaperSizes), null, culture);
            
            // Each enum value maps to a string that Convert accepts, so the two methods
            // round-trip; values outside the listed cases become "Custom".
            switch (displayName)
            {
                case LabelPaperSizes.Custom:
                    return "Custom";
                case LabelPaperSizes.Letter:
                    return "Letter";
                case LabelPaperSizes.LetterRotated:
                    return "LetterRotated";
                case LabelPaperSizes.Legal:
                    return "Legal";
                case LabelPaperSizes.LegalRotated:
                    return "LegalRotated";
                case LabelPaperSizes.A4:
                    return "A4";
                case LabelPaperSizes.A4Rotated:
                    return "A4Rotated";
                case LabelPaperSizes.A3:
                    return "A3";
                case LabelPaperSizes.A5:
                    return "A5Rotated";
                case LabelPaperSizes.A6:
                    return "A6";
                case LabelPaperSizes.A6Rotated:
                    return "A6Rotated";
                case LabelPaperSizes.B4:
                    return "B4";
                default:
                    return "Custom";
            }
        }

        #endregion
    }
}
