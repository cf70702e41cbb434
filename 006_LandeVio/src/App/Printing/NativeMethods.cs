/*
 * Declares the Win32 calls and marshalled layouts used to show the extended print dialog and read
 * what it returns. PrintDlgEx takes a raw pointer to one of the two dialog classes, which have the
 * same fields and differ only in packing. The dialog hands back DEVMODE and DEVNAMES data as
 * global memory handles: GlobalLock turns a handle into a pointer that DeviceMode and DeviceNames
 * can describe, and GlobalUnlock and GlobalFree release it.
 */
using System;
using System.Runtime.InteropServices;
using System.Security;

namespace App.Printing
{

    internal static class NativeMethods
    {
        /// <summary>
        /// GlobalLock returns a pointer into the block, or IntPtr.Zero on failure, and each lock
        /// should be balanced by a GlobalUnlock before the block is freed.
        /// </summary>
        [DllImport("kernel32.dll")]
        [SuppressUnmanagedCodeSecurity]
        [SecurityCritical]  // for Code Access Security for .NET 4.0
        internal static extern IntPtr GlobalFree(IntPtr hGlobalMemory);

        [DllImport("kernel32.dll")]
        [SuppressUnmanagedCodeSecurity]
        [SecurityCritical]  // for Code Access Security for .NET 4.0
        internal static extern IntPtr GlobalLock(IntPtr hGlobalMemory);

        [DllImport("kernel32.dll")]
        [SuppressUnmanagedCodeSecurity]
        [SecurityCritical]  // for Code Access Security for .NET 4.0
        internal static extern bool GlobalUnlock(IntPtr hGlobalMemory);

        /// <summary>
        /// The parameter is an IntPtr rather than the class, so the caller copies a dialog instance
        /// into unmanaged memory and back; the return value is an HRESULT, while the user's choice
        /// arrives in ResultAction.
        /// </summary>
        [DllImport("comdlg32.dll", CharSet = CharSet.Auto)]
        [SuppressUnmanagedCodeSecurity]
        [SecurityCritical]  // for Code Access Security for .NET 4.0
        internal static extern int PrintDlgEx([In] IntPtr pPrintDlg);

        /// <summary>
        /// Pack = 1 lays the fields back to back with no padding, so an IntPtr after a UInt32 can
        /// sit on an unaligned offset.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        internal sealed class PrintDialogExData
        {
            /// <summary>
            /// The dialog checks this size, so it is taken from the marshalled layout of this exact
            /// class, which makes it differ from the Pack = 8 variant.
            /// </summary>
            public Int32 StructSize = Marshal.SizeOf(typeof(PrintDialogExData));
            public IntPtr OwnerHandle = IntPtr.Zero;
            public IntPtr DevModeHandle = IntPtr.Zero;
            public IntPtr DevNamesHandle = IntPtr.Zero;
            public IntPtr DeviceContextHandle = IntPtr.Zero;
            public UInt32 Flags;
            public UInt32 Flags2;
            public UInt32 ExclusionFlags;
            /// <summary>
            /// PageRangeCount is the number of entries in use, and MaxPageRanges is the capacity of
            /// the array at PageRangesPointer.
            /// </summary>
            public UInt32 PageRangeCount;
            public UInt32 MaxPageRanges;
            public IntPtr PageRangesPointer = IntPtr.Zero;
            public UInt32 MinPage;
            public UInt32 MaxPage;
            public UInt32 CopyCount;
            public IntPtr InstanceHandle = IntPtr.Zero;
            public IntPtr PrintTemplateName = IntPtr.Zero;
            public IntPtr CallbackPointer = IntPtr.Zero;
            public UInt32 PropertyPageCount;
            public IntPtr PropertyPagesPointer = IntPtr.Zero;
            /// <summary>
            /// 0xFFFFFFFF is the Win32 START_PAGE_GENERAL value, which opens the dialog on its
            /// General page.
            /// </summary>
            public UInt32 StartPage = 0xFFFFFFFF;
            public UInt32 ResultAction;
        }

        /// <summary>
        /// Same fields with Pack = 8, so padding aligns each IntPtr on its natural boundary; which
        /// of the two layouts matches the native structure depends on the process's pointer size.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 8, CharSet = CharSet.Auto)]
        internal sealed class PrintDialogExAligned
        {
            public Int32 StructSize = Marshal.SizeOf(typeof(PrintDialogExAligned));
            public IntPtr OwnerHandle = IntPtr.Zero;
            public IntPtr DevModeHandle = IntPtr.Zero;
            public IntPtr DevNamesHandle = IntPtr.Zero;
            public IntPtr DeviceContextHandle = IntPtr.Zero;
            public UInt32 Flags;
            public UInt32 Flags2;
            public UInt32 ExclusionFlags;
            public UInt32 PageRangeCount;
            public UInt32 MaxPageRanges;
            public IntPtr PageRangesPointer = IntPtr.Zero;
            public UInt32 MinPage;
            public UInt32 MaxPage;
            public UInt32 CopyCount;
            public IntPtr InstanceHandle = IntPtr.Zero;
            public IntPtr PrintTemplateName = IntPtr.Zero;
            public IntPtr CallbackPointer = IntPtr.Zero;
            public UInt32 PropertyPageCount;
            public IntPtr PropertyPagesPointer = IntPtr.Zero;
            public UInt32 StartPage = 0xFFFFFFFF;
            public UInt32 ResultAction;
        }

        /// <summary>
        /// The ByValTStr strings are fixed 32-character inline buffers, and CharSet.Auto decides
        /// whether each character takes one or two bytes, which shifts every later field.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        internal struct DeviceMode
        {
            private const int DeviceNameLength = 32;
            private const int FormNameLength = 32;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = DeviceNameLength)]
            public string DeviceName;
            public short SpecVersion;
            public short DriverVersion;
            public short Size;
            public short DriverExtra;
            public Int32 Fields;
            public Int32 PositionX;
            public Int32 PositionY;
            public Int32 DisplayOrientation;
            public Int32 FixedOutput;
            public short PaperSize;
            public short PaperLength;
            public short PaperWidth;
            public short Scale;
            public short Copies;

            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = FormNameLength)]
            public string FormName;
            public short LogPixels;
            public Int32 BitsPerPel;
            public Int32 PelsWidth;
            public Int32 PelsHeight;
            public Int32 DisplayFlags;
            public Int32 DisplayFrequency;
            public Int32 IcmMethod;
            public Int32 IcmIntent;
            public Int32 MediaType;
            public Int32 DitherType;
            public Int32 Reserved1;
            public Int32 Reserved2;
            public Int32 PanningWidth;
            public Int32 PanningHeight;
        }

        /// <summary>
        /// Each offset counts characters, not bytes, from the start of the locked block to a
        /// null-terminated string for the driver, device or output port name.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        internal struct DeviceNames
        {
            public UInt16 DriverOffset;
            public UInt16 DeviceOffset;
            public UInt16 OutputOffset;
            public UInt16 DefaultFlag;
        }

        /// <summary>
        /// Has the same layout as a Win32 page range (first and last page), matching the entries of
        /// the array at PageRangesPointer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1, CharSet = CharSet.Auto)]
        internal struct UnsignedPair
        {
            public UInt32 FirstValue;
            public UInt32 SecondValue;
        }

    }
}
