/*
 * Multi-value converter that shows a length in inches or millimetres according to the selected
 * Unit, and turns an edited number back into a length paired with that unit. Convert records the
 * unit it used, and ConvertBack relies on that record, so a Convert has to come before a
 * ConvertBack for the reverse step to use the right unit.
 */
using System;
using System.Globalization;
using LandeVio.Core;
using LandeVio.Core.Helpers;
using LandeVio.UI.Converters;
using LandeVio.UI.Core.Resources.Strings;

namespace App.Printing
{
    internal sealed class UnitValueConverter : ToMulti<double, Unit, double>
    {
        /// <summary>
        /// Written by every Convert and read by ConvertBack; until the first Convert it holds the
        /// default value of Unit.
        /// </summary>
        private Unit _currentUoM;

        /// <summary>
        ///     Converts a length to its numeric representation in the selected
        ///     <see cref="Unit"/>.
        /// </summary>
        /// <param name="val">The length to convert.</param>
        /// <param name="uom">The <see cref="Unit"/> currently selected.</param>
        /// <param name="culture"></param>
        /// <returns></returns>
        public override double Convert(double val, Unit uom, CultureInfo culture)
        {
            double newValue;

            switch (uom)
            {
                case Unit.Inch:
                    newValue = UoMHelper.UoMToInch(val);
                    _currentUoM = Unit.Inch;
                    break;
                case Unit.Mm:
                    newValue = UoMHelper.UoMToMM(val);
                    _currentUoM = Unit.Mm;
                    break;
                default:
                    // Any other Unit value, including an undefined value cast to Unit, is rejected
                    // with a localised message.
                    throw new ArgumentOutOfRangeException(General.ArgumentOutOfRangeException);
            }

            return newValue;
        }

        /// <summary>
        ///     Converts the value to a <see cref="Tuple{T1,T2}"/> where <see cref="Tuple{T1,T2}.Item1"/>
        ///     is the value and <see cref="Tuple{T1,T2}.Item2"/> being the <see cref="Unit"/>.
        /// </summary>
        /// <param name="val">The value that has been converted.</param>
        /// <param name="culture">The current <see cref="CultureInfo"/>.</param>
        /// <returns></returns>
        public override Tuple<double, Unit> ConvertBack(double val, CultureInfo culture)
        {
            double newValue;

            // The unit comes from the last Convert on this instance, not from the binding being
            // written back.
            switch (_currentUoM)
            {
                case Unit.Inch:
                    newValue = UoMHelper.InchToUoM(val);
                    break;
                case Unit.Mm:
                    newValue = UoMHelper.MmToUom(val);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // The pair is returned in the same order Convert takes its inputs: the length first,
            // then the unit.
            return new Tuple<double, Unit>(newValue, _currentUoM);
        }
    }
}
