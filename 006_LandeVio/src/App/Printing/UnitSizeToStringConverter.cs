/*
 * Formats a size as "width × height", rounded to one decimal, in inches for Unit.Inch and in
 * millimetres for any other unit.
 */
using System;
using System.Windows;
using LandeVio.Core;
using LandeVio.Core.Helpers;
using LandeVio.UI.Converters;

namespace App.Printing
{
    internal sealed class UnitSizeToStringConverter : ToMulti<Unit, Size, string>
    {
        public override string Convert(Unit uom, Size size, System.Globalization.CultureInfo culture)
        {
            // An empty size shows nothing. The culture argument is not used, so String.Format
            // applies the current thread culture's decimal separator.
            if (size.Width == 0 && size.Height == 0)
                return String.Empty;

            var labelWidthInUOM = uom == Unit.Inch ? UoMHelper.DipToInch(size.Width) : UoMHelper.DipToMm(size.Width);
            var labelHeightInUOM = uom == Unit.Inch ? UoMHelper.DipToInch(size.Height) : UoMHelper.DipToMm(size.Height);
            return String.Format("{0:0.#} × {1:0.#}", labelWidthInUOM, labelHeightInUOM);            
        }

    }
}
