/*
 * Converts numbers and hex strings into WPF Color values. ToColor unpacks a uint with red in the
 * low byte. HexToColor first strips every non-hex character through Filter, then splits the
 * remaining digits into alpha and colour pairs.
 */
using System;
using System.Windows.Media;
using System.Text.RegularExpressions;

namespace LandeVio.UI.Extensions
{
    public static class ColorExtensions
    {
        private static readonly Regex hexRegex = new Regex("[A-Fa-f0-9]", RegexOptions.Compiled);

        public static Color ToColor(this uint value)
        {
            byte r = (byte)value;
            byte g = (byte)(value >> 8);
            byte b = (byte)(value >> 16);
            // The low byte is red and bits 16-23 are blue, so 0x0000FF gives pure red.
            // The top byte is ignored and alpha is always 255.
            return Color.FromArgb(255, r, g, b);
        }

        public static Color HexToColor(this string hexColor)
        {
            var s = Filter(hexColor);
            // Only the digit count after filtering matters, so "#12-34-56" passes as "123456".
            if (s.Length < 6)
            {
                throw new ArgumentException("Hexadecimal color code shall be at least 6 valid hexadecimal digits but was shorter.");
            }

            int offset = 0;
            string aHex = "FF";
            // Eight digits are read as AARRGGBB. Six, seven or more than eight digits are read as
            // RRGGBB from the first six, with opaque alpha; for example "1234567" gives red 0x12,
            // green 0x34 and blue 0x56.
            if (s.Length == 8)
            {
                aHex = s.Substring(0,2);
                offset = 2;
            }

           string rHex = s.Substring(offset, 2);
           string gHex = s.Substring(2 + offset, 2);
           string bHex = s.Substring(4 + offset, 2);

                Color result;
            // Any parse failure is reported as an ArgumentException rather than the parser's own
            // exception.
            try
            {
                byte a = Byte.Parse(aHex, System.Globalization.NumberStyles.HexNumber);
                byte r = Byte.Parse(rHex, System.Globalization.NumberStyles.HexNumber);
                byte g = Byte.Parse(gHex, System.Globalization.NumberStyles.HexNumber);
                byte b = Byte.Parse(bHex, System.Globalization.NumberStyles.HexNumber);
                result = Color.FromArgb(a, r, g, b);
            }
            catch
            {
                throw new ArgumentException("Hexadecimal color code shall contain only valid hexadecimal digits.");
            }

            return result;
        }

        private static string Filter(string input)
        {
            string output = "";
            foreach (char item in input)
            {
                // Each character is tested alone against a one-character class, so case is kept
                // and separators such as '#' or '-' are dropped.
                if (hexRegex.IsMatch(item.ToString()))
                {
                    output += item.ToString();
                }
            }
            return output;
        }
    }
}
