/*
 * Carries print, perforation, cutting and sensor options as mutable public fields with no checks;
 * any field left unset keeps zero, false or the zero CutterMode value.
 */
using LandeVio.Core.Label;

namespace LandeVio.UI.Printing
{
    public sealed class LandeVioPrinterSettings
    {
        public bool UseDevMode;

        public int Speed;

        public int Heat;

        public int PerforateAfterLabels;
        public int PerforateBeforeLabels;
        public int PerfDepth;

        public CutterMode CutterMode;

        public int CutEvery;
        public int CutBefore;
        public int CutOffset1;
        public int CutOffset2;

        public int SensorType;
        public int GapHeight;

        /// <summary>
        /// Unlike the integer settings above, the two offsets are doubles, so they can hold
        /// fractional values.
        /// </summary>
        public double OffsetX;
        public double OffsetY;
    }
}
