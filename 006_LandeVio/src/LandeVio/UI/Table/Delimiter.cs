namespace LandeVio.UI
{
    /// <summary>
    /// Separator placed between the column values of a table element.
    /// </summary>
    public enum Delimiter
    {
        None,
        Space,
        Comma,
        Tab,
        LineBreak,
        UserDefined,
        Uid
    }
}
