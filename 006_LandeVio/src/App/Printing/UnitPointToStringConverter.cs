/*
 * Formats a point as "X × Y" with at most one decimal, for example "2.5 × 1". Coordinates are in
 * inches when the unit is Unit.Inch and in millimetres for any other unit.
 */
using System;
using System.Windows;
using LandeVio.Core;
using LandeVio.Core.Helpers;
using LandeVio.UI.Converters;

namespace App.Printing
{
    internal sealed class UnitPointToStringConverter : ToMulti<Unit, Point, string>
    {
        public override string Convert(Unit uom, Point point, System.Globalization.CultureInfo culture)
        {
            // Only the origin yields an empty string; a point with one zero coordinate is still
            // formatted, such as "0 × 3.2".
            if (point.X == 0 && point.Y == 0)
                return String.Empty;

            var pointWidthInUOM = uom == Unit.Inch ? UoMHelper.DipToInch(point.X) : UoMHelper.DipToMm(point.X);
            var pointHeightInUOM = uom == Unit.Inch ? UoMHelper.DipToInch(point.Y) : UoMHelper.DipToMm(point.Y);
            return String.Format("{0:0.#} × {1:0.#}", pointWidthInUOM, pointHeightInUOM);            
        }

    }

}
