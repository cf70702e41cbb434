/*
 * Converts a packed device-independent bitmap held in a memory stream into a GDI+ Bitmap. The
 * stream holds a header, then an optional color table or bit masks, then the pixel rows.
 * BitmapFromDib pins the bytes to read the BITMAPINFOHEADER. It then either builds an 8-bit
 * indexed bitmap with a 256-entry palette, or, for 16-bit bitfield data, reads the masks to choose
 * between 555 and 565 layout. Other supported depths are copied straight into a bitmap of matching
 * format. Short or unsupported input yields null, and bottom-up images are flipped upright.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace LandeVio.UI.Core.Win32Interop
{
    public static class Dib
    {
        /// <summary>
        /// A BITMAPINFOHEADER as defined by GDI
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1815:StructsAreComparableWhenItMakesSense", Justification = "The framework will not optimize comparing this struct for equality, this is ok")]
        public struct BITMAPINFOHEADER
        {
            /// <summary>
            /// Field order and types follow the GDI layout, so the struct marshals to 40 bytes read
            /// straight from the byte array.
            /// </summary>
            public uint biSize;
            public Int32 biWidth;
            public Int32 biHeight;
            public UInt16 biPlanes;
            public UInt16 biBitCount;
            public uint biCompression;
            public uint biSizeImage;
            public Int32 biXPelsPerMeter;
            public Int32 biYPelsPerMeter;
            public uint biClrUsed;
            public uint biClrImportant;
        };

        /// <summary>
        /// The stream is expected to start at the header itself, with no BITMAPFILEHEADER in front;
        /// the caller owns the returned bitmap, which is null when the data is too short or not
        /// supported.
        /// </summary>
        public static Bitmap BitmapFromDib(MemoryStream dib)
        {
            byte[] data = dib.ToArray();
            // Anything shorter than the 40-byte header cannot be parsed, so null is returned
            // before any memory is pinned.
            if (data.Length < Marshal.SizeOf(typeof(BITMAPINFOHEADER)))
            {
                return null;
            }

            // The array is pinned so Marshal can read the header and palette through raw
            // addresses; every return path after this frees the handle first.
            GCHandle handle = GCHandle.Alloc(data, GCHandleType.Pinned);
            BITMAPINFOHEADER infoHeader =
                (BITMAPINFOHEADER) Marshal.PtrToStructure(handle.AddrOfPinnedObject(), typeof(BITMAPINFOHEADER));
            // Starts true so 16-bit data without bit masks (compression 0) is treated as 555.
            Boolean rgb555 = true;

            Bitmap retVal = null;
            if (infoHeader.biBitCount == 8) // 8bpp
            {
                try
                {
                // The 8-bit path always reads a full 256-entry table of 4-byte entries, so 1024
                // bytes must follow the header whatever biClrUsed says.
                if ((long) infoHeader.biSize + 256 * 4 > data.Length)
                {
                    handle.Free();
                    return null;
                }
                var ptr = handle.AddrOfPinnedObject();
                var colors = ptr.ToInt64() + infoHeader.biSize;

                // A negative height marks top-down rows, so only its magnitude sets the row count.
                retVal = new Bitmap(infoHeader.biWidth, Math.Abs(infoHeader.biHeight), PixelFormat.Format8bppIndexed);
                // A missing or non-positive resolution falls back to a fixed value; otherwise
                // pixels per meter become dots per inch, for example 3780 * 2.54 / 100 = 96.012.
                if(infoHeader.biXPelsPerMeter <= 0 || infoHeader.biYPelsPerMeter <= 0)
                {
                    retVal.SetResolution(39.37008F, 39.37008F);
                }
                else
                {
                    retVal.SetResolution((infoHeader.biXPelsPerMeter * 2.54F) / 100F, (infoHeader.biYPelsPerMeter * 2.54F) / 100F);
                }
                var palette = retVal.Palette;
                var intPtr = IntPtr.Zero;
                for (int index = 0; index < 256; ++index)
                {
                    intPtr = new IntPtr(colors);
                    uint rgb = (uint) Marshal.ReadInt32(intPtr);
                    // Each table entry is blue, green, red, reserved in byte order, so read as a
                    // little-endian int red sits in bits 16 to 23; the reserved byte is ignored.
                    int colorTableRed = (int) (rgb & 0xFF0000) >> 0x10;
                    int colorTableGreen = (int) (rgb & 0xFF00) >> 0x8;
                    int colorTableBlue = (int) (rgb & 0xFF);
                    palette.Entries[index] = Color.FromArgb(colorTableRed, colorTableGreen, colorTableBlue);
                    colors += 4;
                }

                // The Palette getter hands back a copy, so the edited palette must be assigned
                // back for the colors to take effect.
                retVal.Palette = palette;

                BitmapData imageData = retVal.LockBits(new Rectangle(0, 0, retVal.Width, retVal.Height),
                    ImageLockMode.WriteOnly, PixelFormat.Format8bppIndexed);
                // Turns the running address back into an offset into data; after the loop it
                // equals biSize + 1024, the start of the pixel rows.
                colors -= handle.AddrOfPinnedObject().ToInt64();

                // DIB rows and GDI+ strides are both padded to 4 bytes, for example 12 bytes for a
                // 10-pixel row, so one block copy fits when enough bytes remain.
                if (colors + (long) imageData.Stride * imageData.Height > data.Length)
                {
                    retVal.UnlockBits(imageData);
                    retVal.Dispose();
                    handle.Free();
                    return null;
                }

                System.Runtime.InteropServices.Marshal.Copy(data, (int) colors,
                    imageData.Scan0, imageData.Stride * imageData.Height);
                retVal.UnlockBits(imageData);
                }
                catch
                {
                    handle.Free();
                    throw;
                }
            }
                // Logic to check if the image is 16bpp and in 555 or 565 format
            else if (infoHeader.biBitCount == 16 && infoHeader.biCompression == 3)
            {
                long bitmask = (long) infoHeader.biClrUsed * 4 + infoHeader.biSize;
                // The masks are read at offsets 0, 4 and 8, each 2 bytes wide, so 10 bytes must be
                // available.
                if (bitmask + 5 * Marshal.SizeOf(typeof (UInt16)) > data.Length)
                {
                    handle.Free();
                    return null;
                }
                var ptr = new IntPtr(handle.AddrOfPinnedObject().ToInt64() + bitmask);
                var fR = (UInt16) Marshal.ReadInt16(ptr);
                // Each mask is a 4-byte value, so the pointer skips 4 bytes and reads the low 16
                // bits of the next one.
                ptr = new IntPtr(ptr.ToInt64() + 2 * Marshal.SizeOf(typeof (UInt16)));
                var fG = (UInt16) Marshal.ReadInt16(ptr);
                ptr = new IntPtr(ptr.ToInt64() + 2*Marshal.SizeOf(typeof (UInt16)));
                var fB = (UInt16) Marshal.ReadInt16(ptr);
                // Only the exact 555 masks keep rgb555; any other mask set is treated as 565.
                rgb555 = (fR == 0x7c00 && fG == 0x3e0 && fB == 0x1f);
            }
            // Unpinned here because everything below reads the managed array by offset.
            handle.Free();
            // Only a single plane with no compression or bit masks is accepted, so an 8-bit bitmap
            // built above is discarded if, for instance, its compression is 1.
            if (infoHeader.biPlanes != 1 || (infoHeader.biCompression != 0 && infoHeader.biCompression != 3))
            {
                if (retVal != null) retVal.Dispose();
                return null;
            }
            if (retVal == null)
            {
                PixelFormat format = PixelFormat.Format24bppRgb;
                switch (infoHeader.biBitCount)
                {
                    case 24:
                        format = PixelFormat.Format24bppRgb;
                        break;
                    case 16:
                        format = rgb555 ? PixelFormat.Format16bppRgb555 : PixelFormat.Format16bppRgb565;
                        break;
                    case 32:
                        format = PixelFormat.Format32bppRgb;
                        break;
                    // Depths such as 1 or 4 bits are not handled and give null.
                    default:
                        return null;
                }
                retVal = new Bitmap(infoHeader.biWidth, Math.Abs(infoHeader.biHeight), format);

                BitmapData bmpData = retVal.LockBits(new Rectangle(0, 0, retVal.Width, retVal.Height),
                    ImageLockMode.WriteOnly, format);
                // For bit-mask data with a plain 40-byte header, the 12 bytes of masks precede the
                // pixels; for example 32 bpp with no color table starts at 40 + 0 + 12 = 52.
                long pixelOffset = (long) infoHeader.biSize + (long) infoHeader.biClrUsed * 4 +
                    ((infoHeader.biCompression == 3 && infoHeader.biSize == Marshal.SizeOf(typeof(BITMAPINFOHEADER))) ? 3 * sizeof(uint) : 0);
                if (pixelOffset + (long) bmpData.Stride * bmpData.Height > data.Length)
                {
                    retVal.UnlockBits(bmpData);
                    retVal.Dispose();
                    return null;
                }
                Marshal.Copy(data, (int) pixelOffset, bmpData.Scan0, bmpData.Stride * bmpData.Height);
                retVal.UnlockBits(bmpData);
            }
            // A positive height means rows are stored bottom-up; Rotate180FlipX amounts to a
            // vertical flip that puts the first row on top.
            if(infoHeader.biHeight > 0)
            {
                retVal.RotateFlip(RotateFlipType.Rotate180FlipX);
            }

            return retVal;
        }
    }
}
