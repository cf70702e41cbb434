using System;
using System.Text.RegularExpressions;
using System.Windows.Media;

namespace LandeVio.UI.Core.Extensions
{
    public static class ColorExtensions
    {
        private readonly static Regex HexRegEx = new Regex("[a-fA-F0-9]", RegexOptions.Compiled); 

        /// <summary>
        /// Takes the low three bytes of a packed integer with the red byte lowest, e.g. 0x00112233
        /// gives red 0x33, green 0x22, blue 0x11; the top byte is ignored.
        /// </summary>
        public static Color ToColor(this uint value)
        {
            byte r, g, b;
            r = (byte)value;
            g = (byte)(value >> 8);
            b = (byte)(value >> 16);
            // The low byte goes into the red slot and bits 16-23 into the blue slot, so
            // 0x00112233 gives red 0x33 and blue 0x11.
            return Color.FromArgb(0xFF, r, g, b);
        }

        /// <summary>
        /// This methods creates a <see cref="Color"/> object from a hex code.
        /// </summary>
        /// <param name="hexColor">The Hex color. This can be rrggbb or aarrggbb.</param>
        /// <returns>A <see cref="Color"/> object.</returns>
        public static Color HexToColor(this string hexColor)
        {
            // Every non-hex character is dropped first, so "#1a2b3c" and "1a-2b-3c" both become
            // "1a2b3c".
            var hex = ClearAllNonHexChars(hexColor);
            if( hex.Length < 6)
                throw new ArgumentException("Color needs at least 3 Hex values");

            var index = 0;
            var alpha = "FF";
            // Only an exact length of 8 reads a leading alpha pair; any other length of 6 or more
            // reads the first six digits as rrggbb with full opacity.
            if(hex.Length == 8)
            {
                alpha = hex.Substring(0, 2);
                index = 2;
            }
            var r = hex.Substring(0 + index, 2);
            var g = hex.Substring(2 + index, 2);
            var b = hex.Substring(4 + index, 2);

            Color color;

            try
            {
                byte alphaByte = byte.Parse(alpha, System.Globalization.NumberStyles.HexNumber);
                byte redByte = byte.Parse(r, System.Globalization.NumberStyles.HexNumber);
                byte greenByte = byte.Parse(g, System.Globalization.NumberStyles.HexNumber);
                byte blueByte = byte.Parse(b, System.Globalization.NumberStyles.HexNumber);

                color = Color.FromArgb(alphaByte, redByte, greenByte, blueByte);
            }
            catch
            {
                throw new ArgumentException("Color should be in format 9faedb or aabbccdd");
            }

            return color;
        }

        private static string ClearAllNonHexChars(string withNonHex)
        {
            string result = "";
            foreach (var ch in withNonHex)
            {
                if(HexRegEx.IsMatch(ch.ToString())) 
                    result += ch.ToString();
            }
            return result;
        }
    }
}
