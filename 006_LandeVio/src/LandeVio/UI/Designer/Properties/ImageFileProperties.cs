/*
 * Exposes an image shape's opacity, effect and stretch as designer properties backed by the bound
 * LandeVioImage, and stores them in a binary form. SetupShapeBindings must capture the image
 * before the properties, Encode or Decode touch it. Encode writes the base fields, the three
 * values, and a flag followed by the length-prefixed PNG bytes of the image. Decode reads them
 * back in the same order. Legacy import turns the raw DIB or metafile bytes of a ConstantImage
 * into the image source.
 */
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using App.Printing;
using ShaderEffects;
using LandeVio.Data;
using LandeVio.Import.LegacyObjects;
using LandeVio.UI.Core.Extensions;
using LandeVio.UI.Core.Win32Interop;
using LandeVio.UI.Designer.Composites;
using LandeVio.UI.Designer.Properties.Attributes;
using LandeVio.UI.Interception;

namespace LandeVio.UI.Designer.Properties
{
    [NotifyPropertyChanged]
    public class ImageFileProperties : RectangleProperties
    {
        #region DependencyProperties
        /// <summary>
        /// Target that the three designer properties read and write; it stays null until
        /// SetupShapeBindings receives a LandeVioImage, and Encode dereferences it directly, so
        /// that call must come first.
        /// </summary>
        private LandeVioImage _landeVioImage;

        /// <summary>
        /// Each descriptor pairs a looked-up display text with a getter and setter lambda over
        /// LandeVioImage; the accessors below apply them to _landeVioImage through GetProperty and
        /// SetProperty.
        /// </summary>
        private static readonly DesignerProperty<LandeVioImage, double> ImageOpacityProperty =
            new DesignerProperty<LandeVioImage, double>(StringLookup.Get(20518), image => image.Opacity, (image, value) => image.Opacity = value);

        private static readonly DesignerProperty<LandeVioImage, Effects> EffectProperty =
            new DesignerProperty<LandeVioImage, Effects>(StringLookup.Get(20543), image => image.Effects, (image, value) => image.Effects = value);

        private static readonly DesignerProperty<LandeVioImage, Stretch> StretchProperty =
            new DesignerProperty<LandeVioImage, Stretch>(StringLookup.Get(17837), image => image.Stretch, (image, value) => image.Stretch = value);

        /// <summary>Opacity of the image</summary>
        [LocalizedCategory("PropertiesDictionary.CategoryImage"), LocalizedDisplayName("PropertiesDictionary.NameImageOpacity"), LocalizedDescription("PropertiesDictionary.DescImageOpacity")]
        public double ImageOpacity
        {
            get { return GetProperty(ImageOpacityProperty, _landeVioImage); }
            set { SetProperty(ImageOpacityProperty, _landeVioImage, value); }
        }

        [LocalizedCategory("PropertiesDictionary.CategoryImage"), LocalizedDisplayName("PropertiesDictionary.NameEffect"), LocalizedDescription("PropertiesDictionary.DescEffect")]
        public Effects Effect
        {
            get { return GetProperty(EffectProperty, _landeVioImage); }
            set { SetProperty(EffectProperty, _landeVioImage, value); }
        }

        [LocalizedCategory("PropertiesDictionary.CategoryImage"), LocalizedDisplayName("PropertiesDictionary.NameStretch"), LocalizedDescription("PropertiesDictionary.DescStretch")]
        public Stretch Stretch
        {
            get { return GetProperty(StretchProperty, _landeVioImage); }
            set { SetProperty(StretchProperty, _landeVioImage, value); }
        }
        #endregion

        /// <summary>
        /// Set DependencyProperties binding for target. Also sets the target property if the given object is the correct type.
        /// </summary>
        /// <param name="target">Target object to bind</param>
        public override void SetupShapeBindings(object target)
        {
            // Only a LandeVioImage replaces the captured image; any other target keeps the earlier
            // binding, and the base class then binds its own parts.
            if (target is LandeVioImage)
                _landeVioImage = target as LandeVioImage;

            base.SetupShapeBindings(target);
        }

        #region Database
        public override void Encode(BinaryWriter writer)
        {
            base.Encode(writer);

            // The write order is the stored format: Decode reads a double, two Int32 values, a
            // bool, then an Int32 length and that many bytes, so the two methods must change
            // together.
            writer.Write(ImageOpacity);
            // Enums are stored as their int values, so renumbering members of Effects or Stretch
            // changes what existing data decodes to.
            writer.Write((int)Effect);
            writer.Write((int)Stretch);
            ImageSource bitmapSource = _landeVioImage.Source;
            // A bool flag marks whether image bytes follow; when it is true, the length prefix
            // tells the reader how many bytes to take.
            if (bitmapSource != null)
            {
                writer.Write(true);
                var data = BitmapSourceToArray(_landeVioImage.Source as BitmapSource);
                writer.Write(data.Length);
                writer.Write(data);
            }
            else
            {
                writer.Write(false);
            }
        }

        public override void Decode(BinaryReader reader, ShapeBasicProperties properties)
        {
            base.Decode(reader, properties);

            // Values are set on the passed properties object, not necessarily this one; if it is
            // not an ImageFileProperties, nothing past the base fields is read.
            var imageData = properties as ImageFileProperties;
            if (imageData == null)
                return;

            imageData.ImageOpacity = reader.ReadDouble();
            imageData.Effect = (Effects) reader.ReadInt32();
            imageData.Stretch = (Stretch) reader.ReadInt32();

            if (reader.ReadBoolean())
            {
                var length = reader.ReadInt32();
                var imgByteArray = reader.ReadBytes(length);
                // The decode height comes from imageData.Size.Height as it stands at this point,
                // so a size of 0 yields a DecodePixelHeight of 0.
                var bitmapSource = BitmapToSource(imgByteArray, imageData.Size.Height);
                _landeVioImage.Source = bitmapSource;
            }
        }
        #endregion

        #region Legacy Import
        public override void SetPropertiesFromLegacy(GrObject obj, ShapeBasicProperties properties)
        {
            base.SetPropertiesFromLegacy(obj, properties);

            var imageData = properties as ImageFileProperties;
            if (imageData == null)
                return;

            var constantImage = obj as ConstantImage;
            // Objects that are not a ConstantImage, or that have no ImageType, leave the image
            // untouched.
            if (constantImage == null || constantImage.ImageType == null)
                return;

            // Any type other than exactly "DIB" is treated as a metafile and rasterized, and only
            // that branch forces Stretch to Fill.
            if (constantImage.ImageType.Equals("DIB"))
            {
                using (var bmp = Dib.BitmapFromDib(new MemoryStream(constantImage.RawImage)))
                    _landeVioImage.Source = bmp.CreateBitmapSourceFromBitmap();
            }
            else
            {
                using (var img = new System.Drawing.Imaging.Metafile(new MemoryStream(constantImage.RawImage)))
                    _landeVioImage.Source = Emf.BitmapFromEmf(img);
                imageData.Stretch = Stretch.Fill;
            }
        }
        #endregion

        private static byte[] BitmapSourceToArray(BitmapSource bitmapSource)
        {
            using (var stream = new MemoryStream())
            {
                // The image is re-encoded as PNG whatever format it was loaded from, so the stored
                // bytes are always PNG.
                var encoder = new PngBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bitmapSource));
                encoder.Save(stream);

                var image = stream.GetBuffer();

                return image;
            }
        }

        private static BitmapSource BitmapToSource(byte[] image, double height, long position = 0)
        {
            var bitmapSource = new BitmapImage();

            using (var stream = new MemoryStream(image))
            {
                var forceStartFromBeginningStream = stream.Seek(position, SeekOrigin.Begin);

                bitmapSource.BeginInit();
                // The multiply happens before the cast, so a height of 12.7 gives (int)(12.7*10) = 127
                // pixels.
                bitmapSource.DecodePixelHeight = (int) (height*10);
                // OnLoad makes the decoder read the whole stream during EndInit, which is required
                // because the stream is disposed when the using block ends.
                bitmapSource.CacheOption = BitmapCacheOption.OnLoad;
                bitmapSource.StreamSource = stream;
                bitmapSource.EndInit();
                // Freezing makes the bitmap read-only and usable from threads other than the one
                // that created it.
                bitmapSource.Freeze();
            }
            return bitmapSource;
        }
    }
}
