using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Controls;

namespace LandeVio.Controls
{
    /// <summary>
    /// A sheet of text cells: read-only to preview imported data, editable as the data table
    /// (see SpreadsheetControl.Table.cs). Rows and columns grow as cells are filled; columns are
    /// headed A, B, ... Z, AA, AB, ...
    /// </summary>
    public sealed partial class SpreadsheetControl : DataGrid
    {
        private readonly DataTable table = new DataTable();

        public SpreadsheetControl()
        {
            IsReadOnly = true;
            AutoGenerateColumns = true;
            CanUserAddRows = false;
            CanUserSortColumns = false;
            ItemsSource = table.DefaultView;
            HookSheet();
        }

        /// <summary>Removes all rows and columns.</summary>
        private void ClearCells()
        {
            ItemsSource = null;
            table.Rows.Clear();
            table.Columns.Clear();
            ItemsSource = table.DefaultView;
        }

        /// <summary>Writes the cells into the given row (zero based), starting at the given column.</summary>
        private void WriteRow(int row, IEnumerable<string> cells, int column)
        {
            List<string> values = cells == null ? new List<string>() : cells.ToList();
            EnsureSize(row + 1, column + values.Count);
            for (int i = 0; i < values.Count; i++)
            {
                table.Rows[row][column + i] = values[i];
            }
        }

        private static string ColumnName(int index)
        {
            string name = string.Empty;
            index++;
            while (index > 0)
            {
                int rest = (index - 1) % 26;
                name = (char)('A' + rest) + name;
                index = (index - 1) / 26;
            }
            return name;
        }
    }
}
