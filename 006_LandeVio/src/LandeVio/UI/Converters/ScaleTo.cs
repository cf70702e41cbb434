using System.Globalization;

namespace LandeVio.UI.Converters
{
    /// <summary>
    /// Scales double values by a scaling factor.
    /// </summary>
    public sealed class ScaleTo : To<double, double>
    {
        /// <summary>
        /// Gets or sets the scale factor.
        /// </summary>
        public double ScaleFactor { get; set; }

        public override double Convert(double from, CultureInfo culture)
        {
            return from * ScaleFactor;
        }

        public override double ConvertBack(double to, CultureInfo culture)
        {
            // A zero factor maps everything back to 0 rather than dividing by zero.
            if (ScaleFactor == 0.0)
                return 0.0;
            return to/ScaleFactor;
        }
    }
}
