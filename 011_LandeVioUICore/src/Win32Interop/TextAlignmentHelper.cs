/*
 * Maps GDI text-format alignment numbers onto WPF horizontal text alignment and vertical
 * alignment. Each method matches a single exact value and falls back to left or top for anything
 * else.
 */
using System.Windows;

namespace LandeVio.UI.Core.Win32Interop
{
    // TextAlignmentHelper.cs
    //
    // purpose: Provides helper methods for converting text alignment GDI+
    //

    /// <summary>
    ///  encapsulates methods for converting text alignment from GDI+ represenatation to WPF representation
    /// </summary>
    public static class TextAlignmentHelper
    {
        /// <summary>
        /// DT_TOP and DT_LEFT share 0, and DT_CENTER and DT_VCENTER share 6, so the same number
        /// means different things in the two methods.
        /// </summary>
        const int DT_TOP = 0x00000000;
        const int DT_LEFT = 0x00000000;
        const int DT_CENTER = 0x00000006;
        const int DT_RIGHT = 0x00000002;
        const int DT_VCENTER = 0x00000006;
        const int DT_BOTTOM = 0x00000008;

        /// <summary>
        /// Compares the whole value, so a combined value such as 6 | 8 = 14 matches no case and
        /// returns Left.
        /// </summary>
        public static TextAlignment GetHorizontalAlignmentFromGdiEnum(int ta)
        {
            switch (ta)
            {
                case DT_LEFT:
                    return TextAlignment.Left;

                case DT_CENTER:
                    return TextAlignment.Center;

                case DT_RIGHT:
                    return TextAlignment.Right;

                default :
                    return TextAlignment.Left;
            }
        }

        /// <summary>
        /// Only 0, 6 and 8 are recognized; any other value, such as 2, returns Top.
        /// </summary>
        public static VerticalAlignment GetVerticalAlignmentFromGdiEnum(int vta)
        {
            switch (vta)
            {
                case DT_TOP:
                    return VerticalAlignment.Top;

                case DT_VCENTER:
                    return VerticalAlignment.Center;

                case DT_BOTTOM:
                    return VerticalAlignment.Bottom;

                default:
                    return VerticalAlignment.Top;
            }
        }
    }
}
