using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ShaderEffects
{
    /// <summary>
    /// Colour effects of an image element.
    /// </summary>
    public enum Effects
    {
        None,
        Grayscale
    }
}

namespace LandeVio.UI.Designer
{
    /// <summary>
    /// The image of image elements: an Image that can draw its bitmap with a colour effect.
    /// </summary>
    public sealed class LandeVioImage : Image
    {
        public static readonly DependencyProperty EffectsProperty = DependencyProperty.Register(
            "Effects", typeof(ShaderEffects.Effects), typeof(LandeVioImage),
            new FrameworkPropertyMetadata(ShaderEffects.Effects.None, FrameworkPropertyMetadataOptions.AffectsRender));

        public ShaderEffects.Effects Effects
        {
            get { return (ShaderEffects.Effects)GetValue(EffectsProperty); }
            set { SetValue(EffectsProperty, value); }
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            var bitmap = Source as BitmapSource;
            if (Effects == ShaderEffects.Effects.Grayscale && bitmap != null)
            {
                var gray = new FormatConvertedBitmap(bitmap, PixelFormats.Gray8, null, 0);
                drawingContext.DrawImage(gray, new Rect(RenderSize));
                return;
            }

            base.OnRender(drawingContext);
        }
    }
}
