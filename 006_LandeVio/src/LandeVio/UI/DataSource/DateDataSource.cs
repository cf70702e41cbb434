/*
 * Produces date text for drawing: either a field-code placeholder, or today's date shifted by day,
 * month and year offsets, formatted with the user format and optionally upper-cased.
 */
using LandeVio.Core.Extensions;
using LandeVio.UI.Core.Resources;
using System;
using System.Globalization;

namespace LandeVio.UI.DataSource
{
    public sealed class DateDataSource : IDataSource
    {
        private string        userFormat;
        private int           dayOffset;
        private int           monthOffset;
        private int           yearOffset;

        public string GetText(DrawCodes flags)
        {
            // Field-code mode takes priority, so offsets, formatting and upper-casing never apply
            // to the placeholder.
            if ((flags & DrawCodes.FieldCodes) == DrawCodes.FieldCodes)
                return Strings.General.DateFieldCode;

            DateTime currDate = DateTime.Now;

            // Offsets apply in the order days, then months, then years. AddMonths clamps to the
            // month's last day, so from Jan 31 with MonthOffset 1 the result is Feb 28 or 29.
            currDate = currDate.AddDays(DayOffset);
            currDate = currDate.AddMonths(MonthOffset);
            currDate = currDate.AddYears(YearOffset);

            string returnText = currDate.BuildDateString(UserFormat);

            if (flags.HasFlag(DrawCodes.ForceUpperCase))
                returnText = returnText.ToUpper(CultureInfo.InvariantCulture);

            return returnText;
        }

        public string UserFormat
        {
            get { return userFormat; }
            set { userFormat = value; }
        }

        public int DayOffset
        {
            get { return dayOffset; }
            set { dayOffset = value; }
        }

        public int MonthOffset
        {
            get { return monthOffset; }
            set { monthOffset = value; }
        }

        public int YearOffset
        {
            get { return yearOffset; }
            set { yearOffset = value; }
        }
    }
}
