/*
 * Shows an element for exactly one SqlMode: Visible when the bound mode equals VisibleWhen, and
 * Collapsed for every other mode, so a hidden element also gives up its layout space.
 */
using System;
using System.Windows;
using LandeVio.UI.Converters;
using LandeVio.UI.Sql;

namespace App.Printing
{
    internal sealed class SqlModeVisibilityConverter : To<SqlMode, Visibility>
    {
        public SqlMode VisibleWhen { get; set; }

        public override Visibility Convert(SqlMode from, System.Globalization.CultureInfo culture)
        {
            if (from != VisibleWhen)
            {
                return Visibility.Collapsed;
            }
            return Visibility.Visible;
        }
    }
}
