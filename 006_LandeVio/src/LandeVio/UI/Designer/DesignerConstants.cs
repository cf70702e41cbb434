namespace LandeVio.UI.Designer
{
    /// <summary>
    /// Names of element properties, as raised in PropertyChanged.
    /// </summary>
    public static class PropertyConsts
    {
        public const string Code = "Code";
        public const string Symbology = "Symbology";
        public const string IsClipped = "IsClipped";
        public const string DisplayDate = "DisplayDate";
        public const string DisplayTime = "DisplayTime";
        public const string TimeDateFormat = "TimeDateFormat";
        public const string UserDateFormat = "UserDateFormat";
    }

    /// <summary>
    /// Property paths of table elements: the column properties are TableColumn1 to TableColumn5.
    /// </summary>
    public static class PropertyPathConstants
    {
        public const string ColumnPropertyPrefix = "TableColumn";
    }

    /// <summary>
    /// Date format parts of date elements (BuildDateString patterns).
    /// </summary>
    public static class DesignerValueConstants
    {
        public const string FormatUserDayString = "dd";
        public const string FormatUserMonthString = "MM";
        public const string FormatUserYearString = "yyyy";
    }
}
