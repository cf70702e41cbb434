/*
 * Holds two one-way converters. One reduces a path to its file name; the other turns a font size
 * in points into device-independent units for a double target. The point conversion is done by
 * UoMHelper.PtToDip, and converting back always yields null.
 */
using System;
using System.IO;
using LandeVio.UI.Converters;

namespace App.Printing
{
    sealed class FileNameConverter : To<string, string>
    {
        public override string Convert(string from, System.Globalization.CultureInfo culture)
        {
            // Path.GetFileName keeps what follows the last directory or volume separator:
            // "C:\labels\tag.lbl" gives "tag.lbl". Null stays null, and a path ending in a
            // separator gives an empty string.
            return Path.GetFileName(from);
        }
    }
}
namespace LandeVio.UI.Converters
{
    /// <summary>
    /// converts font point size to dip
    /// </summary>
    public sealed class FontPointSizeToDipConverter :System.Windows.Data.IValueConverter
    {
        ///<summary>
        /// Converts the font point size to dip.
        ///</summary>
        ///<param name="value">point size.</param>
        ///<param name="targetType">type requested during the conversion.</param>
        ///<param name="parameter">custom parameter data for conversion.</param>
        ///<param name="culture">culture being used in the conversion.</param>
        ///<returns>converted dip value.</returns>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            // Any other target type gets UnsetValue. For a double target the value must be a boxed
            // double, since the cast throws for an int or a string.
            if (targetType == typeof(double))
            {
                return global::LandeVio.Core.Helpers.UoMHelper.PtToDip((double)value);
            }

            return System.Windows.DependencyProperty.UnsetValue;
        }
        ///<summary>
        /// Converts back the dip font size to point size.
        ///</summary>
        ///<param name="value">dip</param>
        ///<param name="targetType">data type which is requested during the conversion.</param>
        ///<param name="parameter">custom parameter being passed into the converter.</param>
        ///<param name="culture">culture being used in the conversion.</param>
        ///<returns>always null.</returns>
        public object ConvertBack(object value, Type targetType,
                                  object parameter,
                                  System.Globalization.CultureInfo culture)
        {
            return null;
        }
    }
}
