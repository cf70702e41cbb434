/*
 * Multiplies the value by Factor when the bool is true. Factor starts at 0, so it must be set; for
 * example, 10 with Factor 1.5 and true gives 15.
 */
using System;
using System.Windows;

namespace LandeVio.UI.Converters
{
    //DefaultScale is multiplied against value when shouldScale is false
    public sealed class ScaleWhenTrueConverter : ToMulti<double, bool, double>
    {
        public double Factor { get; set; }

        public double DefaultScale { get; set; }

        public override double Convert(double value, bool shouldScale, System.Globalization.CultureInfo culture)
        {
            if (shouldScale)
            {
                return value * Factor;
            }

            return value * DefaultScale;
        }
    }
}
