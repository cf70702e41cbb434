using System;
using System.Globalization;
using System.Linq;
using System.Text;

namespace LandeVio.Core.Extensions
{
    public static class DateTimeExtensions
    {
        private static readonly string[] DayNames = { "Sun", "Mon", "Tue", "Wed", "Thu", "Fri", "Sat" };
        private static readonly string[] MonthNames = { "Jan", "Feb", "Mar", "Apr", "May", "Jun",
                                                        "Jul", "Aug", "Sep", "Oct", "Nov", "Dec"};


        /// <summary>
        /// Describes the supplied date relative to the current time.
        /// </summary>
        /// <param name="referenceDateTime">The date to describe</param>
        /// <returns>A relative description of the date</returns>
        public static string ToRelativeString(this DateTime referenceDateTime)
        {
            return ToRelativeString(referenceDateTime, DateTime.Now);
        }

        /// <summary>
        /// Taking now as a parameter gives a fixed clock, so the same reference time always gives
        /// the same text. Each range is checked in order, so each boundary belongs to the first
        /// branch whose test it passes.
        /// </summary>
        public static string ToRelativeString(this DateTime referenceDateTime, DateTime now)
        {
            string relativeString = "About ";

            TimeSpan difference = now - referenceDateTime;
            double minutes = difference.TotalMinutes;
            double hours = difference.TotalHours;
            double days = difference.TotalDays;
            double weeks = days / 7;

            // A reference time later than now gives a negative difference and therefore reads as
            // "Seconds ago".
            if (minutes < 1)
            {
                // Less than 1 minute
                relativeString = "Seconds ago";
            }
            else if (minutes <= 45)
            {
                // From 1 to 45 minutes
                relativeString += HourMinuteString(minutes, "Minute");
            }
            else if (hours < 24)
            {
                // Less than 24 hours
                relativeString += HourMinuteString(hours, "Hour");
            }
            else if (days <= 5)
            {
                // Less than five days
                relativeString += HourMinuteString(days, "Day");
            }
            else if (weeks <= 3)
            {
                // Less than 3 weeks
                relativeString += HourMinuteString(weeks, "Week");
            }
            else
            {
                // More than 3 weeks
                relativeString = DayNames[(int)referenceDateTime.DayOfWeek] +
                                 " " + MonthNames[referenceDateTime.Month - 1] + " " +
                                 referenceDateTime.Day;
                // The year is added only when the date falls in an earlier calendar year than now.
                // A date in the future also ends up in this branch, because its negative
                // difference fails every check above.
                if (now.Year > referenceDateTime.Year)
                {
                    relativeString += " " + referenceDateTime.Year;
                }
            }

            return relativeString;
        }

        /// <summary>
        /// Builds the "n units ago" text for a rounded amount of a unit.
        /// </summary>
        /// <param name="unit">The amount of the unit</param>
        /// <param name="unitString">The name of the unit</param>
        /// <returns>The amount followed by the unit name</returns>
        private static string HourMinuteString(double unit, string unitString)
        {
            // Math.Round rounds halves to the even number, so 2.5 days prints as "2 Days ago" and
            // 3.5 as "4 Days ago". At the limits of the ranges above, 45 minutes prints as "45
            // Minutes ago" and 23.6 hours as "24 Hours ago".
            double roundedUnit = Math.Round(unit);
            string result = roundedUnit.ToString("0") + ' ' + unitString;
            // A rounded value of 1 or less keeps the singular; for example 1.4 weeks prints as "1
            // Week ago".
            if (roundedUnit >= 2) result += 's';
            result += " ago";
            return result;
        }



        /// <summary>
        ///  Determine the Week of the year from a specified date
        /// </summary>
        /// <param name="fromDate">DateTime</param>
        /// <returns>The Week number of the supplied Date within the year</returns>
        public static int WeekNumberForDate(this DateTime fromDate)
        {
            // Step 1 – First day of the month
            DateTime firstOfJan = fromDate.AddDays(-fromDate.Day + 1);
            // Step 2 – First day of the year
            DateTime startOfYearWeek1 = firstOfJan.AddMonths(-fromDate.Month + 1);
            // Step 3 – First day of the next year
            DateTime startOfCalWeek1 = startOfYearWeek1.AddYears(1);
            // Step 4 – Last day of the year
            DateTime endOfYearWeek = startOfCalWeek1.AddDays(-1);
            // Step 5 – Offset the day count by the weekday the year begins on
            int[] YearOffsets = { 6, 7, 8, 9, 10, 4, 5 };
            // Days counted from 1 January, from zero; the time of day is dropped because only
            // whole days are used.
            TimeSpan fromFirstDateToStartOfCalendar = fromDate.Subtract(startOfYearWeek1);
            // The offsets table is indexed by the weekday of 1 January (Sunday = 0), so the sum
            // divided by 7 lands on the week number. Example: 1 January on a Monday gives offset
            // 7, so 1 January is day 0 + 7 = 7, week 1; if it falls on a Friday the offset is 4,
            // giving week 0, which goes to the previous year.
            Int32 days = fromFirstDateToStartOfCalendar.Days + YearOffsets[(int)startOfYearWeek1.DayOfWeek];
            // Convert that number of days into weeks.
            int weekNumber = (days / 7);
            // Week 0 belongs to the previous year; week 53 only counts when the year
            // ends on a Thursday, Friday or Saturday, otherwise it is week 1.
            switch (weekNumber)
            {
                case 0:
                    // Week 0 means the date falls before the first week of its year, so its number
                    // is taken from 31 December of the previous year. That date always lands in
                    // week 52 or 53, so the recursion goes only one level deep.
                    return WeekNumberForDate(startOfYearWeek1.AddDays(-1));
                case 53:
                    // This relies on DayOfWeek counting Sunday as 0, so only Thursday, Friday and
                    // Saturday pass the test. A year that ends on Sunday to Wednesday gives its
                    // last days to week 1 of the next year.
                    if (endOfYearWeek.DayOfWeek >= DayOfWeek.Thursday)
                        return weekNumber;
                    else
                        return 1;
                default:
                    return weekNumber;
            }
        }

        /// <summary>
        /// Build up a string representation of the supplied DateTime
        /// </summary>
        /// <param name="fromDate">The date to format</param>
        /// <param name="format">The format pattern</param>
        /// <returns>The formatted date, or an error text for an invalid pattern</returns>
        public static string BuildDateString(this DateTime fromDate, string format)
        {
            // A null or empty pattern gives empty text, not the error message.
            if (string.IsNullOrEmpty(format))
            {
                return string.Empty;
            }
            try
            {
                StringBuilder result = new StringBuilder();
                DateTimeFormatInfo dtfi = System.Threading.Thread.CurrentThread.CurrentCulture.DateTimeFormat;
                StringBuilder tmp;

                int tokenLen;

                // Each case sets tokenLen to the number of characters it used up, and that moves i
                // forward. Every path either sets it to at least 1 or throws, so the loop always
                // reaches the end.
                for (int i = 0; i < format.Length; i += tokenLen)
                {

                    char tok = format[i];
                    switch (tok)
                    {
                        case 'w':
                            //
                            // The week number within the year.
                            //
                            tokenLen = ParseRepeatPattern(format, i, tok);
                            // A single w prints the week without padding; two or more pad it to
                            // two digits, so week 5 prints as "05".
                            result.Append(FormatWeekNumber(fromDate, tokenLen));
                            break;
                        case 'D':
                            tokenLen = ParseRepeatPattern(format, i, tok);
                            // A single D prints the day of the year as is; two or more pad it to
                            // three digits, so day 9 prints as "009".
                            result.Append(FormatDayOfYear(fromDate, tokenLen));
                            break;
                        case 'F':
                            //
                            // The day of the week as a number.
                            //
                            tokenLen = ParseRepeatPattern(format, i, tok);
                            // Any run of F prints one digit, with Sunday as 0 and Saturday as 6.
                            result.Append((int)fromDate.DayOfWeek);
                            break;
                        case 'Z':
                            //
                            // "%Z" time zone
                            //
                            tokenLen = ParseRepeatPattern(format, i, tok);
                            TimeZone zone = TimeZone.CurrentTimeZone;
                            // The zone name follows the machine's time zone, whatever the Kind of
                            // fromDate; the choice between daylight and standard name depends on
                            // whether daylight time is in force at fromDate.
                            string tzone = zone.IsDaylightSavingTime(fromDate) ? zone.DaylightName : zone.StandardName;
                            result.Append(tzone);
                            break;

                        case 'h':
                            //
                            // The hour, using a 12-hour clock from 1 to 12.
                            //
                            tokenLen = ParseRepeatPattern(format, i, tok);
                            // Counted as doubled when a single letter is used, so "h" prints "03"
                            // while "hh" or longer prints "3". This is the reverse of the standard
                            // .NET meaning, and the same holds for H, m and s below.
                            result.Append(fromDate.ToString(tokenLen == 1 ? "hh" : "%h"));
                            break;
                        case 'H':
                            //
                            // The hour, using a 24-hour clock from 0 to 23.
                            // 
                            tokenLen = ParseRepeatPattern(format, i, tok);
                            result.Append(fromDate.ToString(tokenLen == 1 ? "HH" : "%H"));
                            break;

                        case 'm':
                            //
                            // The minute.
                            //
                            tokenLen = ParseRepeatPattern(format, i, tok);
                            result.Append(fromDate.ToString(tokenLen == 1 ? "mm" : "%m"));
                            break;

                        case 's':
                            //
                            // The second.
                            //
                            tokenLen = ParseRepeatPattern(format, i, tok);
                            result.Append(fromDate.ToString(tokenLen == 1 ? "ss" : "%s"));
                            break;
                        case ':':
                            result.Append(dtfi.TimeSeparator);
                            tokenLen = 1;
                            break;
                        case '/':
                            result.Append(dtfi.DateSeparator);
                            tokenLen = 1;
                            break;
                        case '"':
                        case '\'':
                            tmp = new StringBuilder();
                            tokenLen = ParseQuoteString(format, i, tmp);
                            result.Append(tmp);
                            break;
                        case '%':
                            // Optional custom format string; a format string consisting of a
                            // single format specifier
                            int nextChar = ParseNextChar(format, i);
                            // A second % after the first is rejected, along with a % at the very
                            // end of the pattern. Either case throws, and the catch below turns
                            // that into error text.
                            if (nextChar >= 0 && nextChar != (int)'%')
                            {
                                result.Append(fromDate.ToString("%" + (char)nextChar));
                                tokenLen = 2;
                            }
                            else
                            {
                                // This means that '%' is at the end of the format string or the
                                // next character is %, in which case we can't
                                // interpret this as a custom pattern.
                                throw new FormatException();
                            }
                            break;

                        case '\\':
                            // The next character is written as it is.
                            nextChar = ParseNextChar(format, i);
                            if (nextChar >= 0)
                            {
                                result.Append((char)nextChar);
                                tokenLen = 2;
                            }
                            else
                            {
                                // This means that '\' is at the end of the formatting string.
                                throw new FormatException();
                            }
                            break;

                        // Various characters that need to be translated to spaces.
                        case ' ':
                            tokenLen = 1;
                            result.Append(" ");
                            break;
                        case '.':
                            tokenLen = 1;
                            result.Append(" ");
                            break;
                        case '!':
                            tokenLen = 1;
                            result.Append(" ");
                            break;
                        case '@':
                            tokenLen = 1;
                            result.Append(" ");
                            break;
                        case '#':
                            tokenLen = 1;
                            result.Append(" ");
                            break;
                        case '^':
                            tokenLen = 1;
                            result.Append(" ");
                            break;
                        case '*':
                            tokenLen = 1;
                            result.Append(" ");
                            break;
                        case ',':
                            tokenLen = 1;
                            result.Append(" ");
                            break;
                        case '-':
                            tokenLen = 1;
                            result.Append(" ");
                            break;
                        case '~':
                            tokenLen = 1;
                            result.Append(" ");
                            break;
                        case '<':
                            tokenLen = 1;
                            result.Append(" ");
                            break;
                        case '>':
                            tokenLen = 1;
                            result.Append(" ");
                            break;
                        case '?':
                            tokenLen = 1;
                            result.Append(" ");
                            break;
                        case '[':
                            tokenLen = 1;
                            result.Append(" ");
                            break;
                        case ']':
                            tokenLen = 1;
                            result.Append(" ");
                            break;
                        case '{':
                            tokenLen = 1;
                            result.Append(" ");
                            break;
                        case '}':
                            tokenLen = 1;
                            result.Append(" ");
                            break;
                        case '|':
                            tokenLen = 1;
                            result.Append(" ");
                            break;
                        case '+':
                            tokenLen = 1;
                            result.Append(" ");
                            break;
                        case '=':
                            tokenLen = 1;
                            result.Append(" ");
                            break;

                        default:
                            // Any other run of the same character is handed to the standard formatter.
                            tokenLen = ParseRepeatPattern(format, i, tok);
                            // The whole run is passed as a custom pattern. A one-letter run such
                            // as "d" is therefore read as a standard pattern, and letters that
                            // .NET does not know will throw FormatException.
                            string value = format.Substring(i, tokenLen);
                            result.Append(fromDate.ToString(value));
                            break;
                    }
                }
                return result.ToString();
            }
            catch (FormatException)
            {
                // Only FormatException is caught here; any other exception is passed up to the
                // caller.
                return "Invalid format string";
            }
        }

        private static string FormatWeekNumber(DateTime fromDate, int tokenLen)
        {
            return string.Format(tokenLen == 1 ? "{0:0}" : "{0:00}", WeekNumberForDate(fromDate));
        }

        private static string FormatDayOfYear(DateTime fromDate, int tokenLen)
        {
            return string.Format(tokenLen == 1 ? "{0:0}" : "{0:000}", fromDate.DayOfYear);
        }

        /// <summary>
        /// Counts how often the character at the given position repeats.
        /// </summary>
        private static int ParseRepeatPattern(string format, int pos, char patternChar)
        {
            int length = format.Length;
            int index = pos + 1;
            while (index < length && format[index] == patternChar)
            {
                index++;
            }
            // Always at least 1, because the character at pos counts as part of the run.
            return index - pos;
        }

        /// <summary>
        /// Returns the character after the given position, or -1 at the end of the format.
        /// </summary>
        private static int ParseNextChar(string format, int pos)
        {
            // This is -1 for the last position and for any position past the end.
            if (pos >= format.Length - 1)
            {
                return -1;
            }
            return format[pos + 1];
        }

        /// <summary>
        /// Copies a quoted section to the result and returns its length including the quotes.
        /// </summary>
        private static int ParseQuoteString(string format, int pos, StringBuilder result)
        {
            int length = format.Length;
            int start = pos;
            // The opening quote sets which character closes the section, so the other kind of
            // quote inside it is copied as it is.
            char quote = format[pos++];
            bool closed = false;
            while (pos < length)
            {
                char current = format[pos++];
                if (current == quote)
                {
                    closed = true;
                    break;
                }
                // A backslash copies the character after it as it is, even a matching quote. A
                // backslash at the very end of the pattern throws.
                if (current == '\\')
                {
                    if (pos < length)
                    {
                        result.Append(format[pos++]);
                    }
                    else
                    {
                        throw new FormatException();
                    }
                }
                else
                {
                    result.Append(current);
                }
            }
            if (!closed)
            {
                throw new FormatException();
            }
            // The length includes both quotes, so the caller moves past the closing quote.
            return pos - start;
        }
    }
}
