using System;
using System.Linq;

namespace App.Printing
{
    using System.Collections.Generic;
    using System.Drawing;
    using System.Runtime.InteropServices;
    
    
    internal sealed class PassthroughPrinter
    {
        
        private const int PassthroughEscape = 19;

        [DllImport("gdi32.dll", EntryPoint="Escape", CharSet=CharSet.Auto, SetLastError=true)]
        private static extern int Escape(IntPtr deviceContext, int escapeFunction, int inputSize, IntPtr inputData, IntPtr outputData);
        
        private static bool SendPassthroughData(byte[] data, IntPtr deviceContext)
        {
            // int Escape( HDC hdc, // handle to DC int nEscape, // escape function int
            // cbInput, // number of bytes in structure pointed to by lpvInData void* lpvInData, //
            // pointer to structure with data int cbOutput, // number of bytes in structure
            // pointer to by lpszOutData void* lpszOutData // pointer to structure with data );
            BufferWriter writer = new BufferWriter();
            List<byte> buffer;
            int result;

            // The passthrough input starts with a two-byte count followed by the data. For
            // example, 3 data bytes make a 5-byte buffer whose first two bytes hold 3 in machine
            // byte order.
            buffer = new System.Collections.Generic.List<byte>(BitConverter.GetBytes(((short)(data.Length))));
            buffer.AddRange(data);
            // Unmanaged memory gives the driver a fixed pointer. It is freed in the finally block
            // below, even if Escape throws.
            writer.BufferHandle = Marshal.AllocHGlobal(buffer.Count);
            writer.Offset = 0;
            buffer.ForEach(new Action<byte>(writer.WriteByte));
            try
            {
                result = Escape(deviceContext, PassthroughEscape, 0, writer.BufferHandle, System.IntPtr.Zero);
                // Zero or a negative result means the driver rejected the escape or does not
                // support it.
                return (result > 0);
            }
            finally
            {
                Marshal.FreeHGlobal(writer.BufferHandle);
            }
        }
        
        public bool SendPassthroughData(System.Drawing.Graphics graphics, byte[] data)
        {
            IntPtr deviceContext;

            // GetHdc locks the Graphics, so it must be released before any further drawing on it,
            // even on failure.
            deviceContext = graphics.GetHdc();
            try
            {
                return SendPassthroughData(data, deviceContext);
            }
            finally
            {
                graphics.ReleaseHdc(deviceContext);
            }
        }

        /// <summary>
        /// Sequential writer: Offset advances by one per byte, so it must be reset to zero for each
        /// new buffer.
        /// </summary>
        private sealed class BufferWriter
        {
            public IntPtr BufferHandle;
            public int Offset;

            public void WriteByte(byte value)
            {
                Marshal.WriteByte(BufferHandle, Offset++, value);
            }
        }
    }
}
