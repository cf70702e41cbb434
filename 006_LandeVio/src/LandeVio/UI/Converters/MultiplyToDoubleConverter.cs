/*
 * Two converters scale a double by a settable Factor. One returns the product and the other
 * returns a uniform Thickness of it. Factor starts at 0, so an unset converter yields 0.
 */
using System;
using System.Windows;

namespace LandeVio.UI.Converters
{
    public sealed class MultiplyToDoubleConverter : To<double, double>
    {
        public double Factor { get; set; }

        public override double Convert(double from, System.Globalization.CultureInfo culture) 
        {
            return from * Factor;
        }
    }

    public sealed class MultiplyToThicknessConverter : To<double, Thickness>
    {
        public double Factor { get; set; }

        public override Thickness Convert(double from, System.Globalization.CultureInfo culture)
        {
            double result = from * Factor;
            // Uses the same value on all four sides, so 4 with Factor 2 gives 8 on each side.
            return new Thickness(result);
        }
    }
}
