/*
 * Placeholders for the program's hidden string tables (StringLookup, StringTable), whose data and
 * decoder are not part of the code base. Nothing is decoded: each call returns a token made from
 * the entry number only, so distinct entries stay distinct (container keys, property names) and
 * the same entry always gives the same token.
 */
using System.Globalization;

namespace App.Printing
{
    internal static class StringLookup
    {
        public static string Get(int id)
        {
            return Token(id);
        }

        public static string GetString(int id)
        {
            return Token(id);
        }

        public static string ToStr(int id)
        {
            return Token(id);
        }

        public static string c62a28f4a7f45dad9b7008c49fbe20072(int id)
        {
            return Token(id);
        }

        internal static string Token(int id)
        {
            return "#" + id.ToString(CultureInfo.InvariantCulture);
        }
    }

    internal static class StringTable
    {
        public static string Get(int id)
        {
            return StringLookup.Token(id);
        }
    }
}
