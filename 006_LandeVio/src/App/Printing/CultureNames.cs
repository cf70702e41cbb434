/*
 * Converts between the Cultures enum and language-region tags such as "en-GB". GetCultureName maps
 * each of the fourteen listed members to its tag, and ParseCulture maps those same fourteen tags
 * back, so the two are inverses over that set. Any value outside the set throws
 * ArgumentOutOfRangeException in either direction.
 */
using System;
using LandeVio.UI;

namespace App.Printing
{
    internal static class CultureNames
    {
        /// <summary>
        /// Tags use the language-region form that CultureInfo accepts. For example,
        /// Cultures.PortuguesePT yields "pt-PT".
        /// </summary>
        public static string GetCultureName(Cultures culture)
        {
            switch (culture)
            {
                case Cultures.EnglishGB:
                    return "en-GB";
                case Cultures.EnglishUS:
                    return "en-US";
                case Cultures.FrenchFR:
                    return "fr-FR";
                case Cultures.SpanishMX:
                    return "es-MX";
                case Cultures.SpanishES:
                    return "es-ES";
                case Cultures.KoreanKR:
                    return "ko-KR";
                case Cultures.Japanese:
                    return "ja-JP";
                case Cultures.ItalianIT:
                    return "it-IT";
                case Cultures.GermanDE:
                    return "de-DE";
                case Cultures.CzechCZ:
                    return "cs-CZ";
                case Cultures.SlovakSK:
                    return "sk-SK";
                case Cultures.PortuguesePT:
                    return "pt-PT"; 
                case Cultures.PolishPL:
                    return "pl-PL";
                case Cultures.RussianRU:
                    return "ru-RU";
                default:
                    // Reached for any value that has no case, such as an integer cast to Cultures;
                    // there is no fallback tag.
                    throw new ArgumentOutOfRangeException("culture");
            }
        }

        public static Cultures ParseCulture(string culture)
        {
            // This comparison is ordinal and case-sensitive, so "en-gb" or " en-GB" matches
            // nothing and ends at the throw. A null argument throws NullReferenceException before
            // any comparison.
            if (culture.Equals("en-GB")) return Cultures.EnglishGB;
            if (culture.Equals("en-US")) return Cultures.EnglishUS;
            if (culture.Equals("fr-FR")) return Cultures.FrenchFR;
            if (culture.Equals("es-ES")) return Cultures.SpanishES;
            if (culture.Equals("es-MX")) return Cultures.SpanishMX;
            if (culture.Equals("ko-KR")) return Cultures.KoreanKR;
            if (culture.Equals("ja-JP")) return Cultures.Japanese;
            if (culture.Equals("it-IT")) return Cultures.ItalianIT;
            if (culture.Equals("de-DE")) return Cultures.GermanDE;
            if (culture.Equals("cs-CZ")) return Cultures.CzechCZ;
            if (culture.Equals("sk-SK")) return Cultures.SlovakSK;
            if (culture.Equals("pt-PT")) return Cultures.PortuguesePT;
            if (culture.Equals("pl-PL")) return Cultures.PolishPL;
            if (culture.Equals("ru-RU")) return Cultures.RussianRU;
            throw new ArgumentOutOfRangeException("culture");
        }
    }
}
