/*
 * Shows a length in device-independent pixels with up to two decimals, as millimetres when the
 * UseMetric setting is on and as inches otherwise; the setting is read on every conversion.
 */
using System.Windows;

namespace LandeVio.UI.Converters
{
    using LandeVio.Core.Helpers;
    using Properties;
    using LandeVio.Core;

    public sealed class DipToUoMConverter : To<double, string>
    {
        public override string Convert(double value, System.Globalization.CultureInfo culture)
        {
            var uoM = Settings.Default.UseMetric ? Unit.Mm : Unit.Inch;
            return string.Format("{0:0.##}", uoM == Unit.Inch ? UoMHelper.DipToInch(value) : UoMHelper.DipToMm(value));
        }
    }
}
