/*
 * Exposes a text shape's font and layout settings as designer properties, each forwarding through
 * a static DesignerProperty descriptor (name, getter lambda, setter lambda on ScalingTextBox) to
 * the inherited GetProperty/SetProperty along with the bound _target. SetupShapeBindings binds the
 * control and mirrors its ScaledFontSize back into this object when the control reports a change.
 * Encode appends the text fields after the base fields in a fixed order, then a '`' marker, a
 * version int and the flow direction. Decode reads the same order and reads that trailing block
 * only when the marker is next. SetPropertiesFromLegacy maps a MultiTextBase legacy object's
 * fields onto the same properties.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using LandeVio.Import.LegacyObjects;
using LandeVio.UI.Core.Win32Interop;
using LandeVio.UI.Designer.Controls;
using LandeVio.UI.Designer.Properties.Attributes;
using LandeVio.UI.Designer.Shapes;
using LandeVio.UI.Extensions;
using LandeVio.UI.Interception;

namespace LandeVio.UI.Designer.Properties
{
    [NotifyPropertyChanged]
    public abstract class TextCommonProperties : RectangleProperties
    {
        /// <summary>
        /// Written right after the '`' marker in Encode; Decode consumes this int before it reads
        /// the flow direction.
        /// </summary>
        private const int FlowDirectionVersion = 1;

        #region Property definitions

        /// <summary>
        /// Set only by SetupShapeBindings, and only when its target is a ScalingTextBox; every
        /// property accessor below passes this field to GetProperty or SetProperty.
        /// </summary>
        private ScalingTextBox _target;

        /// <summary>
        /// Each descriptor pairs a property name with a getter and a setter lambda on the
        /// ScalingTextBox; the public properties below are thin wrappers over these.
        /// </summary>
        private static readonly DesignerProperty<ScalingTextBox, bool> AllowAutoScalingProperty =
            new DesignerProperty<ScalingTextBox, bool>(
                "AllowAutoScaling", c => c.AllowAutoScaling, (c, p) => c.AllowAutoScaling = p);

        /// <summary>
        /// The designer's HorizontalAlignment maps to the control's TextAlignment, so its values
        /// are TextAlignment members rather than layout alignment.
        /// </summary>
        private static readonly DesignerProperty<ScalingTextBox, TextAlignment> HorizontalAlignmentProperty =
            new DesignerProperty<ScalingTextBox, TextAlignment>(
                "HorizontalAlignment", c => c.TextAlignment, (c, p) => c.TextAlignment = p);

        private static readonly DesignerProperty<ScalingTextBox, VerticalAlignment> VerticalAlignmentProperty =
            new DesignerProperty<ScalingTextBox, VerticalAlignment>(
                "VerticalAlignment", c => c.VerticalAlignment, (c, p) => c.VerticalAlignment = p);

        private static readonly DesignerProperty<ScalingTextBox, bool> AllowWordWrapProperty =
            new DesignerProperty<ScalingTextBox, bool>(
                "AllowWordWrap", c => c.AllowWordWrap, (c, p) => c.AllowWordWrap = p);

        private static readonly DesignerProperty<ScalingTextBox, FontFamily> FontFamilyProperty =
            new DesignerProperty<ScalingTextBox, FontFamily>(
                "FontFamily", c => c.FontFamily, (c, p) => c.FontFamily = p);

        private static readonly DesignerProperty<ScalingTextBox, double> FontSizeProperty =
            new DesignerProperty<ScalingTextBox, double>(
                "FontSize", c => c.FontSize, (c, p) => c.FontSize = p);

        /// <summary>
        /// The setter lambda does nothing, so writing ScaledFontSize through this descriptor never
        /// changes the control; the value only comes from the control's getter.
        /// </summary>
        private static readonly DesignerProperty<ScalingTextBox, double> ScaledFontSizeProperty =
            new DesignerProperty<ScalingTextBox, double>(
                "ScaledFontSize", c => c.ScaledFontSize, (c, p) => { });

        private static readonly DesignerProperty<ScalingTextBox, FontStyle> FontStyleProperty =
            new DesignerProperty<ScalingTextBox, FontStyle>(
                "FontStyle", c => c.FontStyle, (c, p) => c.FontStyle = p);

        private static readonly DesignerProperty<ScalingTextBox, FontWeight> FontWeightProperty =
            new DesignerProperty<ScalingTextBox, FontWeight>(
                "FontWeight", c => c.FontWeight, (c, p) => c.FontWeight = p);

        private static readonly DesignerProperty<ScalingTextBox, bool> IsUnderlineProperty =
            new DesignerProperty<ScalingTextBox, bool>(
                "IsUnderline", c => c.IsUnderline, (c, p) => c.IsUnderline = p);

        private static readonly DesignerProperty<ScalingTextBox, bool> IsStrikethroughProperty =
            new DesignerProperty<ScalingTextBox, bool>(
                "IsStrikethrough", c => c.IsStrikethrough, (c, p) => c.IsStrikethrough = p);

        /// <summary>
        /// Stored under the name "Foreground" and bound to the control's Foreground, although the
        /// public property is called FontColor.
        /// </summary>
        private static readonly DesignerProperty<ScalingTextBox, Brush> FontColorProperty =
            new DesignerProperty<ScalingTextBox, Brush>(
                "Foreground", c => c.Foreground, (c, p) => c.Foreground = p);

        /// <summary>
        /// Tracking and line spacing are ints; legacy import stores line spacing already divided by
        /// 10.
        /// </summary>
        private static readonly DesignerProperty<ScalingTextBox, int> TextTrackingProperty =
            new DesignerProperty<ScalingTextBox, int>(
                "TextTracking", c => c.TextTracking, (c, p) => c.TextTracking = p);

        private static readonly DesignerProperty<ScalingTextBox, int> LineSpacingProperty =
            new DesignerProperty<ScalingTextBox, int>(
                "LineSpacing", c => c.LineSpacing, (c, p) => c.LineSpacing = p);

        private static readonly DesignerProperty<ScalingTextBox, double> HorizontalStretchProperty =
            new DesignerProperty<ScalingTextBox, double>(
                "HorizontalStretch", c => c.HorizontalStretch, (c, p) => c.HorizontalStretch = p);

        private static readonly DesignerProperty<ScalingTextBox, double> VerticalStretchProperty =
            new DesignerProperty<ScalingTextBox, double>(
                "VerticalStretch", c => c.VerticalStretch, (c, p) => c.VerticalStretch = p);

        /// <summary>
        /// Declared and exposed first, but serialized last, after the '`' marker, so streams
        /// without that block still decode.
        /// </summary>
        private static readonly DesignerProperty<ScalingTextBox, FlowDirection> FlowDirectionProperty =
            new DesignerProperty<ScalingTextBox, FlowDirection>(
                "FlowDirection", c => c.FlowDirection, (c, p) => c.FlowDirection = p);

        #region Designer Properties

        /// <summary>
        /// Flow direction
        /// </summary>
        [LocalizedDisplayName("PropertiesDictionary.NameFlowDirection")]
        [LocalizedDescription("PropertiesDictionary.DescFlowDirection")]
        [LocalizedCategory("PropertiesDictionary.CategoryTextBox")]
        public FlowDirection FlowDirection
        {
            // Getter and setter both route through the descriptor with _target, like every other
            // property in this region.
            get { return GetProperty(FlowDirectionProperty, _target); }
            set { SetProperty(FlowDirectionProperty, _target, value); }
        }


        /// <summary>
        /// Allow auto scaling
        /// </summary>
        [LocalizedDisplayName("PropertiesDictionary.NameAllowAutoScaling")]
        [LocalizedCategory("PropertiesDictionary.CategoryTextBox")]
        [LocalizedDescription("PropertiesDictionary.DescAllowAutoScaling")]
        public bool AllowAutoScaling
        {
            get { return GetProperty(AllowAutoScalingProperty, _target); }
            set { SetProperty(AllowAutoScalingProperty, _target, value); }
        }

        /// <summary>
        /// Horizontal alignment
        /// </summary>
        [LocalizedDescription("PropertiesDictionary.DescHorizontalAlignment")]
        [LocalizedDisplayName("PropertiesDictionary.NameHorizontalAlignment")]
        [LocalizedCategory("PropertiesDictionary.CategoryTextBox")]
        public TextAlignment HorizontalAlignment
        {
            get { return GetProperty(HorizontalAlignmentProperty, _target); }
            set { SetProperty(HorizontalAlignmentProperty, _target, value); }
        }

        /// <summary>
        /// Vertical alignment
        /// </summary>
        [LocalizedDisplayName("PropertiesDictionary.NameVerticalAlignment")]
        [LocalizedCategory("PropertiesDictionary.CategoryTextBox")]
        [LocalizedDescription("PropertiesDictionary.DescVerticalAlignment")]
        public VerticalAlignment VerticalAlignment
        {
            get { return GetProperty(VerticalAlignmentProperty, _target); }
            set { SetProperty(VerticalAlignmentProperty, _target, value); }
        }

        /// <summary>
        /// Wrap text
        /// </summary>
        [LocalizedCategory("PropertiesDictionary.CategoryTextBox")]
        [LocalizedDescription("PropertiesDictionary.DescAllowWordWrap")]
        [LocalizedDisplayName("PropertiesDictionary.NameAllowWordWrap")]
        public bool AllowWordWrap
        {
            get { return GetProperty(AllowWordWrapProperty, _target); }
            set { SetProperty(AllowWordWrapProperty, _target, value); }
        }

        /// <summary>
        /// Font name
        /// </summary>
        [LocalizedDisplayName("PropertiesDictionary.NameFontFamily")]
        [LocalizedCategory("PropertiesDictionary.CategoryFont")]
        [LocalizedDescription("PropertiesDictionary.DescFontFamily")]
        public FontFamily FontFamily
        {
            get { return GetProperty(FontFamilyProperty, _target); }
            set { SetProperty(FontFamilyProperty, _target, value); }
        }

        /// <summary>
        /// Font size
        /// </summary>
        [LocalizedDisplayName("PropertiesDictionary.NameFontSize")]
        [LocalizedDescription("PropertiesDictionary.DescFontSize")]
        [LocalizedCategory("PropertiesDictionary.CategoryFont")]
        public double FontSize
        {
            get { return GetProperty(FontSizeProperty, _target); }
            set { SetProperty(FontSizeProperty, _target, value); }
        }

        /// <summary>
        /// Scaled Font Size
        /// </summary>
        [LocalizedDisplayName("PropertiesDictionary.NameScaledFontSize")]
        [LocalizedDescription("PropertiesDictionary.DescScaledFontSize")]
        [LocalizedCategory("PropertiesDictionary.CategoryFont")]
        [System.ComponentModel.ReadOnly(true)]
        public double ScaledFontSize
        {
            // The PropertyChanged handler in SetupShapeBindings assigns this; because the
            // descriptor's setter is empty, the assignment pushes nothing back to the control.
            get { return GetProperty(ScaledFontSizeProperty, _target); }
            set { SetProperty(ScaledFontSizeProperty, _target, value); }
        }

        /// <summary>
        /// Font style
        /// </summary>
        [LocalizedDescription("PropertiesDictionary.DescFontStyle")]
        [LocalizedDisplayName("PropertiesDictionary.NameFontStyle")]
        [LocalizedCategory("PropertiesDictionary.CategoryFont")]
        public FontStyle FontStyle
        {
            get { return GetProperty(FontStyleProperty, _target); }
            set { SetProperty(FontStyleProperty, _target, value); }
        }

        /// <summary>
        /// Font weight
        /// </summary>
        [LocalizedCategory("PropertiesDictionary.CategoryFont")]
        [LocalizedDisplayName("PropertiesDictionary.NameFontWeight")]
        [LocalizedDescription("PropertiesDictionary.DescFontWeight")]
        public FontWeight FontWeight
        {
            get { return GetProperty(FontWeightProperty, _target); }
            set { SetProperty(FontWeightProperty, _target, value); }
        }

        /// <summary>
        /// Is underlined
        /// </summary>
        [LocalizedDescription("PropertiesDictionary.DescIsUnderline")]
        [LocalizedCategory("PropertiesDictionary.CategoryFont")]
        [LocalizedDisplayName("PropertiesDictionary.NameIsUnderline")]
        public bool IsUnderline
        {
            get { return GetProperty(IsUnderlineProperty, _target); }
            set { SetProperty(IsUnderlineProperty, _target, value); }
        }

        /// <summary>
        /// Is Line Through
        /// </summary>
        [LocalizedDisplayName("PropertiesDictionary.NameIsStrikethrough")]
        [LocalizedDescription("PropertiesDictionary.DescIsStrikethrough")]
        [LocalizedCategory("PropertiesDictionary.CategoryFont")]
        public bool IsStrikethrough
        {
            get { return GetProperty(IsStrikethroughProperty, _target); }
            set { SetProperty(IsStrikethroughProperty, _target, value); }
        }

        /// <summary>
        /// Text color
        /// </summary>
        [LocalizedDescription("PropertiesDictionary.DescFontColor")]
        [LocalizedDisplayName("PropertiesDictionary.NameFontColor")]
        [LocalizedCategory("PropertiesDictionary.CategoryFont")]
        public Brush FontColor
        {
            // Encode and the legacy TransparentBorder path cast brushes to SolidColorBrush; Decode
            // and legacy import always store a SolidColorBrush here.
            get { return GetProperty(FontColorProperty, _target); }
            set { SetProperty(FontColorProperty, _target, value); }
        }

        /// <summary>
        /// Text tracking
        /// </summary>
        [LocalizedDisplayName("PropertiesDictionary.NameTextTracking")]
        [LocalizedCategory("PropertiesDictionary.CategoryFont")]
        [LocalizedDescription("PropertiesDictionary.DescTextTracking")]
        public int TextTracking
        {
            get { return GetProperty(TextTrackingProperty, _target); }
            set { SetProperty(TextTrackingProperty, _target, value); }
        }

        /// <summary>
        /// Line spacing
        /// </summary>
        [LocalizedDisplayName("PropertiesDictionary.NameLineSpacing")]
        [LocalizedDescription("PropertiesDictionary.DescLineSpacing")]
        [LocalizedCategory("PropertiesDictionary.CategoryTextBox")]
        public int LineSpacing
        {
            get { return GetProperty(LineSpacingProperty, _target); }
            set { SetProperty(LineSpacingProperty, _target, value); }
        }

        /// <summary>
        /// Horizontal stretch
        /// </summary>
        [LocalizedDisplayName("PropertiesDictionary.NameHorizontalStretch")]
        [LocalizedDescription("PropertiesDictionary.DescHorizontalStretch")]
        [LocalizedCategory("PropertiesDictionary.CategoryFont")]
        public double HorizontalStretch
        {
            get { return GetProperty(HorizontalStretchProperty, _target); }
            set { SetProperty(HorizontalStretchProperty, _target, value); }
        }

        /// <summary>
        /// Vertical stretch
        /// </summary>
        [LocalizedCategory("PropertiesDictionary.CategoryFont")]
        [LocalizedDisplayName("PropertiesDictionary.NameVerticalStretch")]
        [LocalizedDescription("PropertiesDictionary.DescVerticalStretch")]
        public double VerticalStretch
        {
            get { return GetProperty(VerticalStretchProperty, _target); }
            set { SetProperty(VerticalStretchProperty, _target, value); }
        }

        #endregion

        #endregion

        /// <summary>
        /// Protected because only concrete text-shape property classes construct this.
        /// </summary>
        protected TextCommonProperties()
        {
            // Registers the ScaledFontSize name with the inherited IsDirtyFilter, the same name
            // that the handler below updates when the control rescales.
            IsDirtyFilter.Add("ScaledFontSize");
        }

        /// <inheritdoc />
        public override void SetupShapeBindings(object target)
        {
            // Targets that are not a ScalingTextBox leave _target unchanged and get no handler,
            // but the base bindings still run.
            var ftarget = target as ScalingTextBox;
            if (ftarget != null)
            {
                _target = ftarget;
                // Each call adds a new handler to the control; it copies the control's
                // ScaledFontSize into this object whenever that property name is reported.
                ftarget.PropertyChanged += (s, e) =>
                {
                    if (e.PropertyName.Equals("ScaledFontSize"))
                        ScaledFontSize = _target.ScaledFontSize;
                };
            }
            // Runs after _target is assigned, so any base binding work sees the text box already
            // bound.
            base.SetupShapeBindings(target);
        }

        #region Base Implementation

        /// <inheritdoc />
        public override void Encode(BinaryWriter writer)
        {
            // write base properties
            base.Encode(writer);

            // font properties
            writer.Write(AllowWordWrap); // 102
            // Field order here must match Decode exactly; the stream has no field names, so
            // inserting or reordering a write shifts every later read.
            writer.Write(AllowAutoScaling); // 103
            writer.Write((int)HorizontalAlignment); // 107
            writer.Write((int)VerticalAlignment); // 108
            // Stored as the family's string form and rebuilt in Decode with new FontFamily from
            // that string.
            writer.Write(FontFamily.ToString()); // 202
            writer.Write(FontSize); // 204
            // Stored as text; Decode recognises only the Italic and Oblique strings and treats
            // anything else as Normal.
            writer.Write(FontStyle.ToString()); // 205
            // Stored as the OpenType number, for example Bold as 700 and Normal as 400, and
            // rebuilt with FontWeight.FromOpenTypeWeight.
            writer.Write(FontWeight.ToOpenTypeWeight()); // 206
            writer.Write(IsUnderline); // 207
            writer.Write(IsStrikethrough); // 208
            // Color.ToString gives a "#AARRGGBB" string, which Decode turns back into a color with
            // HexToColor.
            writer.Write(((SolidColorBrush)FontColor).Color.ToString()); // 212
            writer.Write(TextTracking); // 213
            writer.Write(LineSpacing); // 214
            writer.Write(HorizontalStretch); // 215
            writer.Write(VerticalStretch); // 216
            // The backtick is character code 96; Decode peeks for exactly this value to decide
            // whether the flow-direction block follows.
            writer.Write('`');
            // Version int sits between the marker and the flow direction; Decode reads it before
            // the flow-direction value.
            writer.Write(FlowDirectionVersion);
            // Written as the enum's int value and cast back in Decode.
            writer.Write((int)FlowDirection);
        }

        /// <inheritdoc />
        public override void Decode(BinaryReader reader, ShapeBasicProperties properties)
        {
            // read base properties
            base.Decode(reader, properties);

            // Values are read into the passed properties object, not into this one; if it is not a
            // TextCommonProperties, none of the text fields are consumed from the stream.
            var tbProps = properties as TextCommonProperties;
            if (tbProps != null)
            {
                // read font properties
                tbProps.AllowWordWrap = reader.ReadBoolean(); // 102
                tbProps.AllowAutoScaling = reader.ReadBoolean(); // 103
                tbProps.HorizontalAlignment = (TextAlignment)reader.ReadInt32(); // 107
                tbProps.VerticalAlignment = (VerticalAlignment)reader.ReadInt32(); // 108
                tbProps.FontFamily = new FontFamily(reader.ReadString()); // 202
                // Pairs with the FontSize double written in Encode.
                tbProps.FontSize = reader.ReadDouble();
                // Defaults to Normal so an unknown or Normal style string still yields a valid
                // style.
                var fontStyle = FontStyles.Normal;
                var fss = reader.ReadString();
                if (fss == FontStyles.Italic.ToString())
                {
                    fontStyle = FontStyles.Italic;
                }
                else if (fss == FontStyles.Oblique.ToString())
                {
                    fontStyle = FontStyles.Oblique;
                }
                tbProps.FontStyle = fontStyle;
                // FromOpenTypeWeight accepts values from 1 to 999; Encode's ToOpenTypeWeight
                // output stays in that range.
                tbProps.FontWeight = FontWeight.FromOpenTypeWeight(reader.ReadInt32());
                tbProps.IsUnderline = reader.ReadBoolean(); // 207
                tbProps.IsStrikethrough = reader.ReadBoolean(); // 208
                // Parses the "#AARRGGBB" string written by Encode and wraps it in a new
                // SolidColorBrush.
                tbProps.FontColor = new SolidColorBrush(reader.ReadString().HexToColor());
                tbProps.TextTracking = reader.ReadInt32(); // 213
                tbProps.LineSpacing = reader.ReadInt32(); // 214
                tbProps.HorizontalStretch = reader.ReadDouble(); // 215
                // Last field common to all layouts; everything after it is the optional
                // flow-direction block.
                tbProps.VerticalStretch = reader.ReadDouble(); // 216
                try
                {
                    // PeekChar returns -1 at the end of the stream, so data written before the
                    // trailing block was added skips the branch and leaves FlowDirection as it
                    // was.
                    int nextByte = reader.PeekChar();
                    // 96 is the '`' character written by Encode; any other next character means
                    // the block is absent and nothing is consumed.
                    if (nextByte.Equals(96))
                    {
                        // if 96, it will be followed by version information
                        // next bit will be a 96, followed by an int
                        var mtSignature = reader.ReadChar();
                        // The version is consumed so the reader reaches the flow-direction int; no
                        // branch depends on it here.
                        var version = reader.ReadInt32();
                        // Cast from the int written in Encode, for example 1 gives RightToLeft and
                        // 0 gives LeftToRight.
                        tbProps.FlowDirection = (FlowDirection)reader.ReadInt32();
                    }
                }
                catch (ArgumentException)
                {
                    // BinaryReader.PeekChar throws ArgumentException when the next bytes cannot be
                    // decoded as a character, and the flow direction then falls back to
                    // left-to-right.
                    tbProps.FlowDirection = System.Windows.FlowDirection.LeftToRight;
                }
            }
        }

        #endregion

        #region IAbleToReadLegacyObjTask Methods

        /// <inheritdoc />
        public override void SetPropertiesFromLegacy(GrObject obj, ShapeBasicProperties properties)
        {
            // get rectangle properties
            base.SetPropertiesFromLegacy(obj, properties);

            // Base rectangle properties have already been applied by this point, so early returns
            // still keep them.
            var grObject = obj as MultiTextBase;
            if (grObject == null)
            {
                return;
            }

            // Legacy values are written into the passed properties object, as in Decode.
            var tbProps = properties as TextCommonProperties;
            if (tbProps == null)
            {
                return;
            }

            // The legacy alignment value is converted by a helper rather than cast directly.
            tbProps.HorizontalAlignment = TextAlignmentHelper.GetHorizontalAlignmentFromGdiEnum(grObject.TextAlignment);
            // A LOGFONT weight of 0 means the default weight, mapped to Normal; other values such
            // as 700 go through FromOpenTypeWeight, giving Bold.
            tbProps.FontWeight = grObject.LfWeight == 0
                ? FontWeights.Normal
                : FontWeight.FromOpenTypeWeight(grObject.LfWeight);
            var fs = FontStyles.Normal;
            // Only the exact value 1 counts as italic; any other value gives Normal.
            if (grObject.LfItalic == 1)
            {
                // italic
                fs = FontStyles.Italic;
            }
            tbProps.FontStyle = fs;
            // Underline and strikethrough are only ever set to true here; a flag of 0 leaves the
            // current value unchanged.
            if (grObject.LfUnderline == 1)
            {
                // underline
                tbProps.IsUnderline = true;
            }
            if (grObject.LfStrikeOut == 1)
            {
                // strike through
                tbProps.IsStrikethrough = true;
            }
            // Set border transparency for text
            if (grObject.TransparentBorder)
            {
                // Keeps the existing line color's RGB but sets alpha to 0, then also zeroes
                // opacity and thickness, so the border neither shows nor takes width.
                var color = ((SolidColorBrush)tbProps.LineColor).Color;
                tbProps.LineColor = new SolidColorBrush(Color.FromArgb(0x00, color.R, color.G, color.B));
                tbProps.LineColor.Opacity = 0;
                tbProps.LineThickness = 0;
            }
            // Direct cast, so the legacy numeric values must line up with the VerticalAlignment
            // enum members.
            tbProps.VerticalAlignment = (VerticalAlignment)grObject.VerticalAlignment;
            // Integer division truncates, for example 125 becomes 12 and 9 becomes 0.
            tbProps.LineSpacing = grObject.LineSpacing / 10;
            tbProps.TextTracking = grObject.TextTracking;
            // Shrink-to-fit wins over word wrap: with ShrinkToFit true, wrapping is off and auto
            // scaling is on whatever WordWrap says.
            tbProps.AllowWordWrap = !grObject.ShrinkToFit && grObject.WordWrap;
            tbProps.AllowAutoScaling = grObject.ShrinkToFit;
            // VhScalType 1 applies VhScale to vertical stretch and 2 to horizontal stretch; any
            // other type, or a scale of 0, leaves both stretches unchanged.
            if (grObject.VhScalType == 1)
            {
                if (grObject.VhScale != 0)
                    tbProps.VerticalStretch = grObject.VhScale;
            }
            if (grObject.VhScalType == 2)
            {
                if (grObject.VhScale != 0)
                    tbProps.HorizontalStretch = grObject.VhScale;
            }
            // Font name is used as given to build the family.
            tbProps.FontFamily = new FontFamily(grObject.FontName);
            // A non-positive legacy size keeps the current font size, for example 0 leaves the
            // default unchanged.
            if (grObject.FontSize > 0)
                tbProps.FontSize = grObject.FontSize;
            // Always replaces the font color with a new SolidColorBrush, keeping the solid-brush
            // form that Encode relies on.
            tbProps.FontColor = new SolidColorBrush(grObject.TextColor.ToColor());
        }

        #endregion
    }
}
