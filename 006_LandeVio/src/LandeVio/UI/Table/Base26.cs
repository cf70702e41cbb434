using System;

namespace LandeVio.UI
{
    /// <summary>
    /// Spreadsheet column names: zero-based column 0 is "A", 25 is "Z", 26 is "AA", 701 is "ZZ".
    /// </summary>
    public static class Base26
    {
        public static string ToBase26(this int column)
        {
            if (column < 0)
            {
                throw new ArgumentOutOfRangeException("column");
            }

            var name = string.Empty;
            var value = column + 1;
            while (value > 0)
            {
                var remainder = (value - 1) % 26;
                name = (char)('A' + remainder) + name;
                value = (value - 1) / 26;
            }
            return name;
        }

        public static int FromBase26(string name)
        {
            if (string.IsNullOrEmpty(name))
            {
                throw new ArgumentException("A column name is required.", "name");
            }

            var value = 0;
            foreach (var c in name.Trim().ToUpperInvariant())
            {
                if (c < 'A' || c > 'Z')
                {
                    throw new FormatException(string.Format("'{0}' is not a column name.", name));
                }
                value = value * 26 + (c - 'A' + 1);
            }
            return value - 1;
        }
    }
}
