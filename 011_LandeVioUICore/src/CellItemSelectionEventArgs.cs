/*
 * Event data holding the kind of cell item selection, fixed at construction and read-only
 * afterwards.
 */
using System;

namespace LandeVio.UI.Core
{
    public sealed class CellItemSelectionEventArgs : EventArgs
    {
        public CellItemSelectionEventArgs(CellItemSelectionType type)
        {
            this.Type = type;
        }

        public CellItemSelectionType Type { get; private set; }
    }
}
