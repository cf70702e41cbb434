using LandeVio.UI.Interception;
using System.ComponentModel;
using LandeVio.UI.Designer.Properties.Attributes;
using LandeVio3D;
using System.IO;

#pragma warning disable 1591

namespace LandeVio.UI.Designer.Properties
{
    /// <summary>
    /// Properties class for <see cref="WordArtText"/>.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "0", Justification = "Generated code.")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1", Justification = "Generated code.")]
    [NotifyPropertyChanged]
    public sealed class WordArtTextProperties : RectanglePropertiesBase
    {
        /// <summary>
        /// Public constructor
        /// </summary>
        public WordArtTextProperties()
        {
        }

        private Composites.BrushMaterialSolidText elementWordArt;
        private System.Windows.Controls.Viewport3D m_Viewport3D;

        private static readonly DesignerProperty<Composites.BrushMaterialSolidText, string> TextProperty;
        private static readonly DesignerProperty<Composites.BrushMaterialSolidText, double> DepthProperty;
        private static readonly DesignerProperty<Composites.BrushMaterialSolidText, System.Windows.Media.FontFamily> FontFamilyProperty;
        private static readonly DesignerProperty<Composites.BrushMaterialSolidText, System.Windows.FontStyle> FontStyleProperty;
        private static readonly DesignerProperty<Composites.BrushMaterialSolidText, System.Windows.FontWeight> FontWeightProperty;
        private static readonly DesignerProperty<Composites.BrushMaterialSolidText, double> FontSizeProperty;
        private static readonly DesignerProperty<Composites.BrushMaterialSolidText, System.Windows.Media.Brush> FontColorProperty;
        private static readonly DesignerProperty<Composites.BrushMaterialSolidText, System.Windows.Media.Brush> SideColorProperty;
        private static readonly DesignerProperty<Composites.BrushMaterialSolidText, double> RotationAngleProperty;
        private static readonly DesignerProperty<Composites.BrushMaterialSolidText, double> OriginXProperty;
        private static readonly DesignerProperty<Composites.BrushMaterialSolidText, double> OriginYProperty;
        private static readonly DesignerProperty<System.Windows.Controls.Viewport3D, double> FieldOfViewProperty;

        static WordArtTextProperties()
        {
            WordArtTextProperties.TextProperty = new DesignerProperty<Composites.BrushMaterialSolidText, string>("Text", string.Empty, (target) => target.Text, (target, newValue) => target.Text = newValue);
            WordArtTextProperties.DepthProperty = new DesignerProperty<Composites.BrushMaterialSolidText, double>("Depth", (target) => target.Depth, (target, newValue) => target.Depth = newValue);
            WordArtTextProperties.FontFamilyProperty = new DesignerProperty<Composites.BrushMaterialSolidText, System.Windows.Media.FontFamily>("FontFamily", (target) => target.FontFamily, (target, newValue) => target.FontFamily = newValue);
            WordArtTextProperties.FontStyleProperty = new DesignerProperty<Composites.BrushMaterialSolidText, System.Windows.FontStyle>("FontStyle", (target) => target.FontStyle, (target, newValue) => target.FontStyle = newValue);
            WordArtTextProperties.FontWeightProperty = new DesignerProperty<Composites.BrushMaterialSolidText, System.Windows.FontWeight>("FontWeight", (target) => target.FontWeight, (target, newValue) => target.FontWeight = newValue);
            WordArtTextProperties.FontSizeProperty = new DesignerProperty<Composites.BrushMaterialSolidText, double>("FontSize", (target) => target.FontSize, (target, newValue) => target.FontSize = newValue);
            WordArtTextProperties.FontColorProperty = new DesignerProperty<Composites.BrushMaterialSolidText, System.Windows.Media.Brush>("FontColor", (target) => target.TextBrush, (target, newValue) => target.TextBrush = newValue);
            WordArtTextProperties.SideColorProperty = new DesignerProperty<Composites.BrushMaterialSolidText, System.Windows.Media.Brush>("SideColor", (target) => target.SideBrush, (target, newValue) => target.SideBrush = newValue);
            WordArtTextProperties.RotationAngleProperty = new DesignerProperty<Composites.BrushMaterialSolidText, double>("RotationAngle", (target) => ((System.Windows.Media.Media3D.AxisAngleRotation3D)((System.Windows.Media.Media3D.RotateTransform3D)target.Transform).Rotation).Angle, (target, newValue) => ((System.Windows.Media.Media3D.AxisAngleRotation3D)((System.Windows.Media.Media3D.RotateTransform3D)target.Transform).Rotation).Angle = newValue);
            WordArtTextProperties.FieldOfViewProperty = new DesignerProperty<System.Windows.Controls.Viewport3D, double>("FieldOfView", (target) => ((System.Windows.Media.Media3D.PerspectiveCamera)target.Camera).FieldOfView, (target, newValue) => ((System.Windows.Media.Media3D.PerspectiveCamera)target.Camera).FieldOfView = newValue);
            WordArtTextProperties.OriginXProperty = new DesignerProperty<Composites.BrushMaterialSolidText, double>("OriginX", (target) => target.Origin.X, (target, newValue) => target.Origin = new System.Windows.Point(newValue, target.Origin.Y));
            WordArtTextProperties.OriginYProperty = new DesignerProperty<Composites.BrushMaterialSolidText, double>("OriginY", (target) => target.Origin.Y, (target, newValue) => target.Origin = new System.Windows.Point(target.Origin.X, newValue));
        }

        #region Property 'TextProperty'

        /// <summary>
        /// Gets or sets RotationAngle.
        /// </summary>
        [LocalizedDisplayName("PropertiesDictionary.NameAngle")]
        [LocalizedCategory("PropertiesDictionary.CategoryViewport")]
        [LocalizedDescription("PropertiesDictionary.DescAngle")]
        public double RotationAngle
        {
            get
            {
                return this.GetProperty(WordArtTextProperties.RotationAngleProperty, this.elementWordArt);
            }
            set
            {
                this.SetProperty(WordArtTextProperties.RotationAngleProperty, this.elementWordArt, value);
            }
        }

        /// <summary>
        /// Gets or sets Text.
        /// </summary>
        [LocalizedDisplayName("PropertiesDictionary.NameText")]
        [LocalizedCategory("PropertiesDictionary.CategoryTextBox")]
        [LocalizedDescription("PropertiesDictionary.DescText")]
        public string Text
        {
            get
            {
                return this.GetProperty(WordArtTextProperties.TextProperty, this.elementWordArt);
            }
            set
            {
                this.SetProperty(WordArtTextProperties.TextProperty, this.elementWordArt, value);
            }
        }
        #endregion
        #region Property 'DepthProperty'

        /// <summary>
        /// Gets or sets Depth.
        /// </summary>
        [LocalizedDisplayName("PropertiesDictionary.NameDepth")]
        [LocalizedCategory("PropertiesDictionary.CategoryViewport")]
        [LocalizedDescription("PropertiesDictionary.DescDepth")]
        public double Depth
        {
            get
            {
                return this.GetProperty(WordArtTextProperties.DepthProperty, this.elementWordArt);
            }
            set
            {
                this.SetProperty(WordArtTextProperties.DepthProperty, this.elementWordArt, value);
            }
        }
        #endregion
        #region Property 'FontFamilyProperty'

        /// <summary>
        /// Gets or sets FontFamily.
        /// </summary>
        [LocalizedCategory("PropertiesDictionary.CategoryFont")]
        [LocalizedDisplayName("PropertiesDictionary.NameFontFamily")]
        [LocalizedDescription("PropertiesDictionary.DescFontFamily")]
        public System.Windows.Media.FontFamily FontFamily
        {
            get
            {
                return this.GetProperty(WordArtTextProperties.FontFamilyProperty, this.elementWordArt);
            }
            set
            {
                this.SetProperty(WordArtTextProperties.FontFamilyProperty, this.elementWordArt, value);
            }
        }
        #endregion
        #region Property 'FontStyleProperty'

        /// <summary>
        /// Gets or sets FontStyle.
        /// </summary>
        [LocalizedCategory("PropertiesDictionary.CategoryFont")]
        [LocalizedDisplayName("PropertiesDictionary.NameFontStyle")]
        [LocalizedDescription("PropertiesDictionary.DescFontStyle")]
        public System.Windows.FontStyle FontStyle
        {
            get
            {
                return this.GetProperty(WordArtTextProperties.FontStyleProperty, this.elementWordArt);
            }
            set
            {
                this.SetProperty(WordArtTextProperties.FontStyleProperty, this.elementWordArt, value);
            }
        }
        #endregion
        #region Property 'FontWeightProperty'

        /// <summary>
        /// Gets or sets FontWeight.
        /// </summary>
        [LocalizedDisplayName("PropertiesDictionary.NameFontWeight")]
        [LocalizedCategory("PropertiesDictionary.CategoryFont")]
        [LocalizedDescription("PropertiesDictionary.DescFontWeight")]
        public System.Windows.FontWeight FontWeight
        {
            get
            {
                return this.GetProperty(WordArtTextProperties.FontWeightProperty, this.elementWordArt);
            }
            set
            {
                this.SetProperty(WordArtTextProperties.FontWeightProperty, this.elementWordArt, value);
            }
        }
        #endregion
        #region Property 'FontSizeProperty'

        /// <summary>
        /// Gets or sets FontSize.
        /// </summary>
        [LocalizedDisplayName("PropertiesDictionary.NameFontSize")]
        [LocalizedCategory("PropertiesDictionary.CategoryFont")]
        [LocalizedDescription("PropertiesDictionary.DescFontSize")]
        public double FontSize
        {
            get
            {
                return this.GetProperty(WordArtTextProperties.FontSizeProperty, this.elementWordArt);
            }
            set
            {
                this.SetProperty(WordArtTextProperties.FontSizeProperty, this.elementWordArt, value);
            }
        }
        #endregion
        #region Property 'FontColorProperty'

        /// <summary>
        /// Gets or sets FontColor.
        /// </summary>
        [LocalizedCategory("PropertiesDictionary.CategoryFont")]
        [LocalizedDisplayName("PropertiesDictionary.NameFontColor")]
        [LocalizedDescription("PropertiesDictionary.DescFontColor")]
        public System.Windows.Media.Brush FontColor
        {
            get
            {
                return this.GetProperty(WordArtTextProperties.FontColorProperty, this.elementWordArt);
            }
            set
            {
                this.SetProperty(WordArtTextProperties.FontColorProperty, this.elementWordArt, value);
            }
        }
        #endregion
        #region Property 'SideColorProperty'

        /// <summary>
        /// Gets or sets SideColor.
        /// </summary>
        [LocalizedCategory("PropertiesDictionary.CategoryFont")]
        [LocalizedDisplayName("PropertiesDictionary.NameFontSideColor")]
        [LocalizedDescription("PropertiesDictionary.DescFontSideColor")]
        public System.Windows.Media.Brush SideColor
        {
            get
            {
                return this.GetProperty(WordArtTextProperties.SideColorProperty, this.elementWordArt);
            }
            set
            {
                this.SetProperty(WordArtTextProperties.SideColorProperty, this.elementWordArt, value);
            }
        }
        #endregion
        #region Property 'FieldOfViewProperty'

        /// <summary>
        /// Gets or sets FieldOfView.
        /// </summary>
        [LocalizedCategory("PropertiesDictionary.CategoryViewport")]
        [LocalizedDisplayName("PropertiesDictionary.NameFieldOfView")]
        [LocalizedDescription("PropertiesDictionary.DescFieldOfView")]
        public double FieldOfView
        {
            get
            {
                return this.GetProperty(WordArtTextProperties.FieldOfViewProperty, this.m_Viewport3D);
            }
            set
            {
                this.SetProperty(WordArtTextProperties.FieldOfViewProperty, this.m_Viewport3D, value);
            }
        }
        #endregion
        #region Property 'OriginXProperty'

        /// <summary>
        /// Gets or sets OriginX.
        /// </summary>
        [LocalizedDisplayName("PropertiesDictionary.NameOffsetX")]
        [LocalizedCategory("PropertiesDictionary.CategoryOffset")]
        [LocalizedDescription("PropertiesDictionary.DescOffsetX")]
        public double OriginX
        {
            get
            {
                return this.GetProperty(WordArtTextProperties.OriginXProperty, this.elementWordArt);
            }
            set
            {
                this.SetProperty(WordArtTextProperties.OriginXProperty, this.elementWordArt, value);
            }
        }
        #endregion

        #region Property 'OriginYProperty'

        /// <summary>
        /// Gets or sets OriginY.
        /// </summary>
        [LocalizedDisplayName("PropertiesDictionary.NameOffsetY")]
        [LocalizedCategory("PropertiesDictionary.CategoryOffset")]
        [LocalizedDescription("PropertiesDictionary.DescOffsetY")]
        public double OriginY
        {
            get
            {
                return this.GetProperty(WordArtTextProperties.OriginYProperty, this.elementWordArt);
            }
            set
            {
                this.SetProperty(WordArtTextProperties.OriginYProperty, this.elementWordArt, value);
            }
        }
        #endregion

        /// <summary>
        /// Sets up bindings between these properties and the target shape.
        /// </summary>
        /// <param name="target">Target shape instance.</param>
        public override void SetupShapeBindings(object target)
        {
            if (target is System.Windows.Controls.Viewport3D)
            {
                this.m_Viewport3D = target as System.Windows.Controls.Viewport3D;
            }
            if (target is Composites.BrushMaterialSolidText)
            {
                this.elementWordArt = target as Composites.BrushMaterialSolidText;
            }
            base.SetupShapeBindings(target);
        }

        /// <inheritdoc />
        public override void Encode(BinaryWriter writer)
        {
            base.Encode(writer);

            writer.Write(Text);
            writer.Write(FontFamily.ToString());
            writer.Write(FontStyle.ToString());
            writer.Write(FontWeight.ToOpenTypeWeight());
            writer.Write(FontSize);
            writer.Write(((System.Windows.Media.SolidColorBrush)FontColor).Color.ToString());
            writer.Write(((System.Windows.Media.SolidColorBrush)SideColor).Color.ToString());
            writer.Write(FieldOfView);
            writer.Write(Depth);
            writer.Write(OriginX);
            writer.Write(OriginY);
            writer.Write(RotationAngle);
        }

        /// <inheritdoc />
        public override void Decode(BinaryReader reader, ShapeBasicProperties properties)
        {
            base.Decode(reader, properties);

            WordArtTextProperties prop = properties as WordArtTextProperties;
            if (prop != null)
            {
                prop.Text = reader.ReadString();
                prop.FontFamily = new System.Windows.Media.FontFamily(reader.ReadString());
                System.Windows.FontStyle fontStyle = System.Windows.FontStyles.Normal;
                string fontStyleStr = reader.ReadString();
                if (fontStyleStr == System.Windows.FontStyles.Italic.ToString())
                {
                    fontStyle = System.Windows.FontStyles.Italic;
                }
                else if (fontStyleStr == System.Windows.FontStyles.Oblique.ToString())
                {
                    fontStyle = System.Windows.FontStyles.Oblique;
                }
                prop.FontStyle = fontStyle;
                prop.FontWeight = System.Windows.FontWeight.FromOpenTypeWeight(reader.ReadInt32());
                prop.FontSize = reader.ReadDouble();
                prop.FontColor = new System.Windows.Media.SolidColorBrush(LandeVio.UI.Extensions.ColorExtensions.HexToColor(reader.ReadString()));
                prop.SideColor = new System.Windows.Media.SolidColorBrush(LandeVio.UI.Extensions.ColorExtensions.HexToColor(reader.ReadString()));
                prop.FieldOfView = reader.ReadDouble();
                prop.Depth = reader.ReadDouble();
                prop.OriginX = reader.ReadDouble();
                prop.OriginY = reader.ReadDouble();
                prop.RotationAngle = reader.ReadDouble();
            }
        }
    }
}
