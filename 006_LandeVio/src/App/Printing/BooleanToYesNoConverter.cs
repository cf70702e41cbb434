/*
 * Maps true and false to the localised Yes and No resource strings, overriding Convert so the
 * inherited TrueValue and FalseValue are never used.
 */
using System.Globalization;
using LandeVio.UI.Converters;
using LandeVio.UI.Core.Resources.Strings;

namespace App.Printing
{
    /// <summary>
    ///     This converts the boolean value to Yes or No string value.
    /// </summary>
    internal sealed class BooleanToYesNoConverter : BooleanTo<string>
    {
        public override string Convert(bool from, CultureInfo culture)
        {
            return from ? General.Yes : General.No;
        }
    }
}
