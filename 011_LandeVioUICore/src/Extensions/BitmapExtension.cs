using System;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media.Imaging;
using System.Windows.Threading;

namespace LandeVio.UI.Core.Extensions
{
    /// <summary>
    /// Extension methods for <see cref="System.Drawing.Bitmap"/> objects.
    /// </summary>
    public static class BitmapExtension
    {
        /// <summary>
        /// Converts a <see cref="System.Drawing.Bitmap"/> to a <see cref="BitmapSource"/>.
        /// </summary>
        /// <param name="bitmap">The bitmap.</param>
        /// <returns>A <see cref="BitmapSource"/> of this bitmap.</returns>
        public static BitmapSource ToBitmapSource(this System.Drawing.Bitmap bitmap)
        {
            // Locking on the bitmap keeps other threads that lock the same instance from using it
            // while its GDI handle is made and copied.
            lock (bitmap)
            {
                var hBitmap = bitmap.GetHbitmap();
                try
                {
                    var options = BitmapSizeOptions.FromEmptyOptions();
                    var result = Imaging.CreateBitmapSourceFromHBitmap(hBitmap, IntPtr.Zero, Int32Rect.Empty, options);
                    return result;
                }
                finally
                {
                    // GetHbitmap creates a new GDI bitmap that the WPF copy does not own, so it
                    // must be deleted here or each call leaks one GDI object.
                    DeleteObject(hBitmap);     //Windows.Interaop.Imaging.CreateBitmapSourceFromHBitmap Leaks GDI object.
                }
            }
        }

        [DllImport("gdi32.dll")]
        static extern bool DeleteObject(IntPtr hObject);

        /// <summary>
        /// Creates a bitmap source from a <see cref="System.Drawing.Bitmap"/>.
        /// In contrast to <see cref="ToBitmapSource"/> this respects the pixel format.
        /// </summary>
        /// <param name="bitmap">The <see cref="System.Drawing.Bitmap"/> to convert to a bitmap source.</param>
        /// <returns>A <see cref="BitmapSource"/> from the given <paramref name="bitmap"/>.</returns>
        public static BitmapSource CreateBitmapSourceFromBitmap(this System.Drawing.Bitmap bitmap)
        {
            if (bitmap == null)
                throw new ArgumentNullException("bitmap");

            // Without a dispatcher there is no thread to build the image on, so the caller gets
            // null instead of an exception.
            if (Application.Current.Dispatcher == null)
                return null;

            try
            {
                using (var memoryStream = new MemoryStream())
                {
                    // Saving as PNG keeps the alpha channel and lets the decoder read back the
                    // original pixel format.
                    bitmap.Save(memoryStream, ImageFormat.Png);
                    memoryStream.Seek(0, SeekOrigin.Begin);

                    // The decode runs on the application dispatcher so the resulting image is
                    // created on the UI thread.
                    if (IsUiThreadMissing)
                    {
                        return (BitmapSource)Application.Current.Dispatcher.Invoke(
                            (Func<Stream, BitmapSource>)CreateBitmapSourceFromStream,
                            DispatcherPriority.Normal,
                            memoryStream
                            );
                    }

                    return CreateBitmapSourceFromStream(memoryStream);
                }
            }
            catch (Exception)
            {
                // Any save or decode failure turns into null, so callers must check the result for
                // null.
                return null;
            }
        }

        private static bool IsUiThreadMissing => !Dispatcher.CurrentDispatcher.Equals(Application.Current.Dispatcher);

        private static BitmapSource CreateBitmapSourceFromStream(Stream imageStream)
        {
            var decoder = BitmapDecoder.Create(
                imageStream,
                BitmapCreateOptions.PreservePixelFormat,
                BitmapCacheOption.OnLoad
                );
            // Single throws unless the PNG holds exactly one frame.
            var frame = decoder.Frames.Single();
            var writeableBitmap = new WriteableBitmap(frame);
            // Freezing makes the image read-only and lets threads other than the one that made it
            // use it.
            writeableBitmap.Freeze();
            return writeableBitmap;
        }
    }
}
