namespace LandeVio.UI.Table
{
    /// <summary>
    /// A table column by zero-based number and by its spreadsheet name (0 = "A", 26 = "AA").
    /// </summary>
    public sealed class ColumnInfo
    {
        public ColumnInfo(int columnNumber)
        {
            ColumnNumber = columnNumber;
            ColumnShortName = columnNumber.ToBase26();
        }

        public int ColumnNumber { get; private set; }

        public string ColumnShortName { get; private set; }
    }
}
