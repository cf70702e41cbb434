namespace LandeVio.UI.Designer.Properties
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Windows;
    using LandeVio.Controls;
    using System.Windows.Controls;
    using System.Windows.Media;
    using LandeVio.UI.Interception;
    using LandeVio.UI.Designer.Properties.Attributes;
    using LandeVio.UI.Extensions;
    using LandeVio.UI.Core.Resources.Strings;

    /// <summary>
    /// Provides properties for editing the constant parts of a TextOnAPath.
    /// </summary>
    [NotifyPropertyChanged]
    public sealed class TextOnAPathConstantProperties : RectangleProperties
    {
        /// <summary>
        /// Defines a <see cref="LandeVio.Controls.TextOnAPath" /> wrapper object that can be used to bind <see cref="TextOnAPathConstantProperties" /> to <see cref="LandeVio.Controls.TextOnAPath" />.
        /// </summary>
        private TextOnAPath shape;

        private static readonly DesignerProperty<TextOnAPath, FontFamily> FontFamilyProperty =
            new DesignerProperty<TextOnAPath, FontFamily>(
                "FontFamily",
                d => d.FontFamily,
                (d, v) => d.FontFamily = v);

        private static readonly DesignerProperty<TextOnAPath, double> FontSizeProperty =
            new DesignerProperty<TextOnAPath, double>(
                "FontSize",
                d => d.FontSize,
                (d, v) => d.FontSize = v);

        private static readonly DesignerProperty<TextOnAPath, FontStyle> FontStyleProperty =
            new DesignerProperty<TextOnAPath, FontStyle>(
                "FontStyle",
                d => d.FontStyle,
                (d, v) => d.FontStyle = v);

        private static readonly DesignerProperty<TextOnAPath, FontWeight> FontWeightProperty =
            new DesignerProperty<TextOnAPath, FontWeight>(
                "FontWeight",
                d => d.FontWeight,
                (d, v) => d.FontWeight = v);

        private static readonly DesignerProperty<TextOnAPath, Brush> FontColorProperty =
            new DesignerProperty<TextOnAPath, Brush>(
                "FontColor",
                d => d.Foreground,
                (d, v) => d.Foreground = v);

        private static readonly DesignerProperty<TextOnAPath, string> TextProperty = new DesignerProperty<TextOnAPath, string>(
            "Text",
            string.Empty,
            d => d.Text,
            (d, v) => d.Text = v);

        private static readonly DesignerProperty<TextOnAPath, bool> ShowPathProperty =
            new DesignerProperty<TextOnAPath, bool>(
                "ShowPath",
                d => d.DrawPath,
                (d, v) => d.DrawPath = v);

        private static readonly DesignerProperty<TextOnAPath, Brush> PathColorProperty =
            new DesignerProperty<TextOnAPath, Brush>(
                "PathColor",
                d => d.PathColor,
                (d, v) => d.PathColor = v);


        /// <summary>
        /// Gets or sets the font type.
        /// </summary>
        [LocalizedDisplayName( "PropertiesDictionary.NameFontFamily")]
        [LocalizedDescription( "PropertiesDictionary.DescFontFamily")]
        [LocalizedCategory( "PropertiesDictionary.CategoryFont" )]
        public FontFamily FontFamily
        {
            get
            {
                return GetProperty<TextOnAPath, FontFamily>(FontFamilyProperty, this.shape);
            }

            set
            {
                SetProperty(FontFamilyProperty, this.shape, value);
            }
        }

        /// <summary>
        /// Gets or sets the font size.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryFont" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameFontSize")]
        [LocalizedDescription( "PropertiesDictionary.DescFontSize")]
        public double FontSize
        {
            get
            {
                return GetProperty<TextOnAPath, double>(FontSizeProperty, this.shape);
            }

            set
            {
                SetProperty(FontSizeProperty, this.shape, value);
            }
        }

        /// <summary>
        /// Gets or sets the font style.
        /// </summary>
        [LocalizedDescription( "PropertiesDictionary.DescFontStyle")]
        [LocalizedCategory( "PropertiesDictionary.CategoryFont" )]
        [LocalizedDisplayName( "PropertiesDictionary.NameFontStyle")]
        public FontStyle FontStyle
        {
            get
            {
                return GetProperty<TextOnAPath, FontStyle>(FontStyleProperty, this.shape);
            }

            set
            {
                SetProperty(FontStyleProperty, this.shape, value);
            }
        }

        /// <summary>
        /// Gets or sets the font weight.
        /// </summary>
        [LocalizedDescription( "PropertiesDictionary.DescFontWeight")]
        [LocalizedDisplayName( "PropertiesDictionary.NameFontWeight")]
        [LocalizedCategory( "PropertiesDictionary.CategoryFont" )]
        public FontWeight FontWeight
        {
            get
            {
                return GetProperty<TextOnAPath, FontWeight>(FontWeightProperty, this.shape);
            }

            set
            {
                SetProperty(FontWeightProperty, this.shape, value);
            }
        }

        /// <summary>
        /// Gets or sets the color of the font.
        /// </summary>
        [LocalizedDisplayName( "PropertiesDictionary.NameFontColor")]
        [LocalizedDescription( "PropertiesDictionary.DescFontColor")]
        [LocalizedCategory( "PropertiesDictionary.CategoryFont" )]
        public Brush FontColor
        {
            get
            {
                return GetProperty<TextOnAPath, Brush>(FontColorProperty, this.shape);
            }

            set
            {
                SetProperty(FontColorProperty, this.shape, value);
            }
        }
     
        /// <summary>
        /// Gets or sets a value indicating whether the path should be shown.
        /// </summary>
        [LocalizedCategory( "PropertiesDictionary.CategoryPath" )]
        [LocalizedDescription( "PropertiesDictionary.DescShowPath")]
        [LocalizedDisplayName( "PropertiesDictionary.NameShowPath")]
        public bool ShowPath
        {
            get
            {
                return GetProperty<TextOnAPath, bool>(ShowPathProperty, this.shape);
            }

            set
            {
                SetProperty(ShowPathProperty, this.shape, value);
            }
        }

        /// <summary>
        /// Gets or sets the color of the path.
        /// </summary>
        [LocalizedDescription( "PropertiesDictionary.DescPathColor")]
        [LocalizedCategory( "PropertiesDictionary.CategoryPath" )]
        [LocalizedDisplayName( "PropertiesDictionary.NamePathColor")]
        public Brush PathColor
        {
            get
            {
                return GetProperty<TextOnAPath, Brush>(PathColorProperty, this.shape);
            }

            set
            {
                SetProperty(PathColorProperty, this.shape, value);
            }
        }

        /// <summary>
        /// Gets or sets the text that will be displayed along the path.
        /// </summary>
        [LocalizedDisplayName( "PropertiesDictionary.NameText")]
        [LocalizedDescription( "PropertiesDictionary.DescText")]
        [LocalizedCategory( "PropertiesDictionary.CategoryTextBox" )]
        public string Text
        {
            get
            {
                return GetProperty<TextOnAPath, string>(TextProperty, this.shape);
            }

            set
            {
                SetProperty(TextProperty, this.shape, value);
            }
        }

        public override void SetupShapeBindings(object target)
        {
            if (target is TextOnAPath)
            {
                this.shape = target as TextOnAPath;
            }
            base.SetupShapeBindings(target);
        }

        /// <summary>
        /// Encodes the properties into a <see cref="System.IO.BinaryWriter" />.
        /// </summary>
        /// <param name="writer">The <see cref="System.IO.BinaryWriter" />.</param>
        public override void Encode(BinaryWriter writer)
        {
            base.Encode(writer);

            var text = string.Empty;

            if (!Text.Equals(UI.Core.Resources.Strings.General.ConstantFieldCode))
                text = Text;

            // Add custom TextOnAPath properties
            writer.Write(FontFamily.ToString());
            writer.Write(FontSize);
            writer.Write(FontStyle.ToString());
            writer.Write(FontWeight.ToOpenTypeWeight());
            writer.Write(((SolidColorBrush)FontColor).Color.ToString());
            writer.Write(((SolidColorBrush)PathColor).Color.ToString());
            writer.Write(ShowPath);
            writer.Write(text);
        }

        /// <summary>
        /// Decodes properties from a <see cref="System.IO.BinaryReader" />.
        /// </summary>
        /// <param name="reader">The <see cref="System.IO.BinaryReader" />.</param>
        public override void Decode(BinaryReader reader, ShapeBasicProperties properties)
        {
            base.Decode(reader, properties);
            var constantProperties = properties as TextOnAPathConstantProperties;
            if (constantProperties != null)
            {
                var constant = constantProperties;

                constant.FontFamily = new FontFamily(reader.ReadString());
                constant.FontSize = reader.ReadDouble();

                FontStyle fontStyle = FontStyles.Normal;
                var fontStyleString = reader.ReadString();
                if (fontStyleString == FontStyles.Italic.ToString())
                    fontStyle = FontStyles.Italic;
                else if (fontStyleString == FontStyles.Oblique.ToString())
                    fontStyle = FontStyles.Oblique;

                constant.FontStyle = fontStyle;
                constant.FontWeight = FontWeight.FromOpenTypeWeight(reader.ReadInt32());
                constant.FontColor = new SolidColorBrush(reader.ReadString().HexToColor());
                constant.PathColor = new SolidColorBrush(reader.ReadString().HexToColor());
                constant.ShowPath = reader.ReadBoolean();
                constant.Text = reader.ReadString();

            }
        }      
    }
}
