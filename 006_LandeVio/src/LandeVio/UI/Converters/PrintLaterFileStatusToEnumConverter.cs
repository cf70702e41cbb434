/*
 * Shows whether a PrintLater file path exists, as the display name of PrintLaterFileStatus.OK or
 * Failed produced by the EnumDictionaryConverter built in the constructor. The check runs one way
 * only, and ConvertBack throws NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Data;
using App.Printing;
using LandeVio.Core;

namespace LandeVio.UI.Converters
{
    /// <summary>
    /// Convert a file path that is used for PrintLater to existence status. Converts an existing file to OK, everything else to Failed
    /// </summary>
    [ValueConversion(typeof(string), typeof(PrintLaterFileStatus))]
    public sealed class PrintLaterFileStatusToEnumConverter : IValueConverter
    {
        private readonly EnumDictionaryConverter m_converter;
        private readonly ICollection<string> m_displayNames;

        // Constructors
        public PrintLaterFileStatusToEnumConverter()
        {
            // Create converter
            m_converter = new EnumDictionaryConverter(typeof(PrintLaterFileStatus));
            m_converter.DictionaryName = Application.ResourceAssembly.GetName().Name + ".lang-en-us";
            m_displayNames = m_converter.DisplayNames;
        }

        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var path = value as string;
            // Null, empty and non-string values all count as Failed without touching the file
            // system.
            if (String.IsNullOrEmpty(path))
                return m_converter.Convert(PrintLaterFileStatus.Failed, targetType, parameter, culture);

            // File.Exists runs on every conversion and returns false rather than throwing for a
            // directory, an invalid path or a path the process cannot access, so all of these show
            // Failed.
            return m_converter.Convert(File.Exists(path) ? PrintLaterFileStatus.OK : PrintLaterFileStatus.Failed, targetType, parameter, culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
