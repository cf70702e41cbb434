using System.IO;

namespace LandeVio.Import.LegacyGrid {
    /// <summary>
    /// Represents a single cell in the current grid.
    /// </summary>
    public sealed class DataCell {
        public DataCell() {
        }

        public string Value { get; private set; }

        /// <summary>
        /// Reads one length-prefixed string, so the reader must sit exactly at the start of a cell.
        /// </summary>
        public void LoadCellFromReader(BinaryReader reader) {
            this.Value = reader.ReadString();
        }
    }
}
