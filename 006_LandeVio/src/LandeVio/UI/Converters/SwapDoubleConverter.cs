/*
 * Returns rawValue only when rotation equals 0 exactly and rotatedValue otherwise, so a rotation
 * of 360 or 0.0001 gives rotatedValue.
 */
using System;
using System.Windows;

namespace LandeVio.UI.Converters
{
    public sealed class SwapDoubleConverter : ToMulti<double, double, double, double>
    {
        public override double Convert(double rotation, double rawValue, double rotatedValue,
                                       System.Globalization.CultureInfo culture)
        {
            if (rotation == 0)
                return rawValue;

            return rotatedValue;
        }
    }
}
