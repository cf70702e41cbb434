using LandeVio.Core;

namespace LandeVio.UI
{
    /// <summary>
    /// Operations offered when cells are inserted into or deleted from a table.
    /// </summary>
    public enum InsertDeleteCellsOptions
    {
        InsertColumn,
        InsertRow,
        DeleteColumn,
        DeleteRow
    }
}
