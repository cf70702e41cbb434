namespace App.Printing
{
    /// <summary>
    /// User interface languages offered in the options; CultureNames maps them to culture names.
    /// </summary>
    public enum Cultures
    {
        EnglishGB,
        EnglishUS,
        FrenchFR,
        SpanishES,
        SpanishMX,
        KoreanKR,
        Japanese,
        ItalianIT,
        GermanDE,
        CzechCZ,
        SlovakSK,
        PortuguesePT,
        PolishPL,
        RussianRU
    }
}
