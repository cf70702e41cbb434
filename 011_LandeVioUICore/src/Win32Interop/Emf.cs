/*
 * Converts a GDI+ metafile into a frozen WPF BitmapImage by saving it as PNG into a memory stream
 * and decoding that stream.
 */
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;

namespace LandeVio.UI.Core.Win32Interop
{
    public static class Emf
    {
        public static BitmapImage BitmapFromEmf(Metafile emf)
        {
            System.Windows.Media.Imaging.BitmapImage bitmap = new System.Windows.Media.Imaging.BitmapImage();
            MemoryStream ms = new MemoryStream();
			
            bitmap.BeginInit();
            emf.Save(ms, ImageFormat.Png);
            // Rewinds the stream so decoding starts at the first PNG byte; the returned position
            // is not used.
            long result = ms.Seek(0, System.IO.SeekOrigin.Begin);
            bitmap.StreamSource = ms;
            bitmap.EndInit();
            bitmap.Freeze();

            return bitmap;
        }
    }
}
