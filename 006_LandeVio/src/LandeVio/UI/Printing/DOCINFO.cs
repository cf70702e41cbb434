/*
 * Native document-information structure for printing. Sequential layout fixes the field order, and
 * LPWStr passes each string as a pointer to null-terminated UTF-16 text, so fields must not be
 * reordered.
 */
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using LandeVio.Core;
using System.Printing;

namespace LandeVio.UI.Printing
{
    [StructLayout(LayoutKind.Sequential)]
    public struct DOCINFO
    {
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pDocName;

        [MarshalAs(UnmanagedType.LPWStr)]
        public string pOutputFile;

        [MarshalAs(UnmanagedType.LPWStr)]
        public string pDataType;
    }
}
