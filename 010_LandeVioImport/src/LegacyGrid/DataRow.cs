/*
 * Reads one grid row from binary data: a 16-bit cell count, then that many cells read one after
 * another from the same reader.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace LandeVio.Import.LegacyGrid {
    public sealed class DataRow {
        private List<DataCell> m_cells = new List<DataCell>();

        public DataRow() {
        }

        public IList<DataCell> Cells {
            get { return this.m_cells.AsReadOnly(); }
        }

        public void LoadRowFromReader(BinaryReader reader) {
            // A zero or negative count reads no cells and leaves the row as it was.
            Int16 cellCount = reader.ReadInt16();
            for (int i = 0; i < cellCount; ++i) {
                DataCell cell = new DataCell();
                cell.LoadCellFromReader(reader);
                // Cells are appended to the existing list, so loading the same row twice adds to
                // it.
                this.m_cells.Add(cell);
            }
        }
    }
}
