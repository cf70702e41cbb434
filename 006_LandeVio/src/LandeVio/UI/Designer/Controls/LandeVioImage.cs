using System.Windows;
using System.Windows.Controls;

namespace ShaderEffects
{
    /// <summary>
    /// Colour effects of an image element.
    /// </summary>
    public enum Effects
    {
        None
    }
}

namespace LandeVio.UI.Designer
{
    /// <summary>
    /// The image of image elements: an Image with the element's colour effect.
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
    }
}
