/*
 * Scales a length into a uniform Thickness: 10 with ScaleFactor 1.5 gives 15 on every side, and a
 * ScaleFactor left at 0 gives no margin.
 */
using System;
using System.Globalization;
using System.Linq;
using LandeVio.UI.Converters;

namespace App.Printing
{
    sealed class MarginScaleSource : To<double, System.Windows.Thickness>
    {
        public double ScaleFactor { get; set; }

        public override System.Windows.Thickness Convert(double from, CultureInfo culture)
        {
            return new System.Windows.Thickness(from * this.ScaleFactor);
        }
    }
}
