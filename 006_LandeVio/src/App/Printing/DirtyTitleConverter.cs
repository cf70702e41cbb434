/*
 * Builds a display title from a title and a dirty flag, appending " *" when the flag is true, so
 * "Report" becomes "Report *".
 */
using System;
using LandeVio.UI.Converters;

namespace App.Printing
{
    internal sealed class DirtyTitleConverter : ToMulti<string, bool, string>
    {
        public override string Convert(string title, bool isDirty, System.Globalization.CultureInfo culture)
        {
            string result = title + (isDirty ? " *" : string.Empty);
            return result;
        }
    }
}
