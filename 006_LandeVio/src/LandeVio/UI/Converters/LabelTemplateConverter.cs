/*
 * Builds one-way display text for a LabelTemplate, with "Type - Name" on the first line and
 * "Description: " plus the description's first sentence on the second. Any other value gives an
 * empty string, and ConvertBack throws.
 */
using System;
using System.Windows;
using System.Windows.Data;

namespace LandeVio.UI.Converters
{
    using LandeVio.Core.Label;

    public sealed class LabelTemplateConverter : IValueConverter
    {
        #region IValueConverter Members

        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            var label = value as LabelTemplate;


            return label != null ? String.Format("{0} - {1}\nDescription: {2}", label.Type, label.Name, SplitDescription(label.Description)) : String.Empty;
        }

        /// <summary>
        /// Keep only the first sentence of the description
        /// </summary>
        private static string SplitDescription(string description)
        {
            if (String.IsNullOrEmpty(description))
                return String.Empty;

            // Splits on ". " only, so "Fits A4. Glossy." gives "Fits A4" without its period, while
            // a single sentence keeps its final period.
            return description.Split(new[] {". "}, StringSplitOptions.None)[0]; 
        }

        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotSupportedException();
        }

        #endregion
    }
}
