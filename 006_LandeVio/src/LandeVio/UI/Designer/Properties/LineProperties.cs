/*
 * Exposes a line shape's stroke thickness, color and dash pattern as designer properties, writes
 * them to and reads them from a binary stream, and fills them from a legacy line object. Each
 * property reads and writes the Shape that SetupShapeBindings stores, through a static
 * DesignerProperty that pairs a name with getter and setter lambdas. LineStyle is a view over
 * LineDashArray that maps three fixed dash collections to styles. Encode and Decode must keep the
 * same field order, and Decode reads the end points only after the '`' marker that Encode writes
 * for Line shapes.
 */
using System.ComponentModel;
using System.Windows.Media;
using System.Windows.Shapes;
using LandeVio.Core.Extensions;
using LandeVio.UI.Extensions;
using LandeVio.UI.Designer.Properties.Attributes;
using LandeVio.UI.Interception;
using LandeVio.Core.Helpers;
using LandeVio.Import.LegacyObjects;
using Line = System.Windows.Shapes.Line;

namespace LandeVio.UI.Designer.Properties
{
    [NotifyPropertyChanged]
    public class LineProperties : ShapeBasicProperties
    {
        /// <summary>
        /// Written right after the '`' marker, ahead of the end points; Decode reads it back before
        /// the coordinates.
        /// </summary>
        private const int StreamVersion = 1;

        /// <summary>
        /// Set only by SetupShapeBindings; until then every property getter and setter passes a
        /// null shape to the DesignerProperty.
        /// </summary>
        private Shape _shape;

        private static readonly DesignerProperty<Shape, double> LineThicknessProperty = new DesignerProperty<Shape, double>(
            "LineThickness", s => s.StrokeThickness, (s, v) => s.StrokeThickness = v);

        [LocalizedCategory("PropertiesDictionary.CategoryLine")]
        [LocalizedDisplayName("PropertiesDictionary.NameLineThickness")]
        [LocalizedDescription("PropertiesDictionary.DescLineThickness")]
        public double LineThickness
        {
            get { return GetProperty(LineThicknessProperty, _shape); }
            set { SetProperty(LineThicknessProperty, _shape, value); }
        }

        private static readonly DesignerProperty<Shape, Brush> LineColorProperty = new DesignerProperty<Shape, Brush>(
            "Stroke", s => s.Stroke, (s, v) => s.Stroke = v);

        [LocalizedDisplayName("PropertiesDictionary.NameLineColor")]
        [LocalizedDescription("PropertiesDictionary.DescLineColor")]
        [LocalizedCategory("PropertiesDictionary.CategoryLine")]
        public Brush LineColor
        {
            get { return GetProperty(LineColorProperty, _shape); }
            set { SetProperty(LineColorProperty, _shape, value); }
        }

        [LocalizedDisplayName("PropertiesDictionary.NameLineStyle")]
        [LocalizedCategory("PropertiesDictionary.CategoryLine")]
        [LocalizedDescription("PropertiesDictionary.DescLineStyle")]
        public LineStyle LineStyle
        {            
            get { return GetLineStyleFromLineDashArray(); }
            set { SetLineDashArrayBasedOnLineStyle(value); }
        }

        /// <summary>
        /// Dash and gap lengths are multiples of the stroke thickness, so {2, 2} on a stroke 3 wide
        /// draws dashes and gaps 6 long.
        /// </summary>
        private readonly DoubleCollection _shortDashArray = new DoubleCollection { 2, 2 };
        private readonly DoubleCollection _mediumDashArray = new DoubleCollection { 4, 4 };
        private readonly DoubleCollection _longDashArray = new DoubleCollection { 6, 6 };

        private static readonly DesignerProperty<Shape, DoubleCollection> LineDashArrayProperty = new DesignerProperty<Shape, DoubleCollection>(
            "LineDashArray", s => s.StrokeDashArray, (s, v) => s.StrokeDashArray = v);

        public DoubleCollection LineDashArray
        {
            get { return GetProperty(LineDashArrayProperty, _shape); }
            set { SetProperty(LineDashArrayProperty, _shape, value); }
        }

        /// <summary>
        /// DoubleCollection has no equality operator, so these are reference checks: only one of
        /// this instance's three collections maps to a dashed style, and null or any other
        /// collection, even one holding {2, 2}, reads as Solid.
        /// </summary>
        private LineStyle GetLineStyleFromLineDashArray()
        {            
            if (LineDashArray == _shortDashArray) return LineStyle.SmallDashed;
            if (LineDashArray == _mediumDashArray) return LineStyle.MediumDashed;
            if (LineDashArray == _longDashArray) return LineStyle.LargeDashed;

            return LineStyle.Solid;            
        }

        /// <summary>
        /// Solid clears the dash array so the stroke is drawn unbroken; a LineStyle value outside
        /// the four cases leaves the array unchanged.
        /// </summary>
        private void SetLineDashArrayBasedOnLineStyle(LineStyle value)
        {
            var oldValue = LineDashArray;
            switch (value)
            {
                case LineStyle.Solid:
                    LineDashArray = null;
                    break;
                case LineStyle.SmallDashed:
                    LineDashArray = _shortDashArray;
                    break;
                case LineStyle.MediumDashed:
                    LineDashArray = _mediumDashArray;
                    break;
                case LineStyle.LargeDashed:
                    LineDashArray = _longDashArray;
                    break;
            }

            // Compares references, so picking the style the line already has raises no extra
            // notice; for example, SmallDashed twice in a row assigns the same _shortDashArray and
            // skips the event.
            if (oldValue != LineDashArray)
            {
                RaisePropertyChanged("LineDashArray");
            }
            
        }

        /// <summary>
        /// A target that is not a Shape leaves _shape as it was but is still passed on to the base
        /// class.
        /// </summary>
        public override void SetupShapeBindings(object target)
        {
            if (target is Shape)
            {
                _shape = target as Shape;
            }

            base.SetupShapeBindings(target);
        }

        public override void Encode(System.IO.BinaryWriter writer)
        {
            base.Encode(writer);

            writer.Write(LineThickness);
            // The cast requires LineColor to be a SolidColorBrush; Decode turns this hex string
            // back into a color with HexToColor.
            writer.Write(((SolidColorBrush)LineColor).Color.ToString());
            writer.Write(LineStyle.SerializeToString());

            if (_shape is Line)
            {
                writer.Write('`');
                //version of the stream data
                writer.Write(StreamVersion);

                var line = _shape as Line;

                writer.Write(line.X1);
                writer.Write(line.Y1);
                writer.Write(line.X2);
                writer.Write(line.Y2);
            }
        }

        /// <summary>
        /// The decoded values go to the properties argument, but the end points go to this
        /// instance's own _shape.
        /// </summary>
        public override void Decode(System.IO.BinaryReader reader, ShapeBasicProperties properties)
        {
            base.Decode(reader, properties);

            var lineProps = properties as LineProperties;
            if (lineProps != null)
            {
                lineProps.LineThickness = reader.ReadDouble();

                var lineColorHex = reader.ReadString();
                lineProps.LineColor = new SolidColorBrush(lineColorHex.HexToColor());

                var lineStyleString = reader.ReadString();
                lineProps.LineStyle = lineStyleString.DeserializeFromString<LineStyle>();

                //if the next character is the seperator, continue with the decoding of the stream
                if (reader.PeekChar().Equals('`'))
                {
                    //seperator
                    var seperator = reader.ReadChar();

                    //version
                    var versionNumber = reader.ReadInt32();

                    // Read in the order Encode wrote them, even when _shape is not a Line, so that
                    // later fields in the stream stay aligned.
                    var x1 = reader.ReadDouble();
                    var y1 = reader.ReadDouble();

                    var x2 = reader.ReadDouble();
                    var y2 = reader.ReadDouble();

                    var line = _shape as Line;
                    if (line != null)
                    {
                        line.X1 = x1;
                        line.Y1 = y1;

                        line.X2 = x2;
                        line.Y2 = y2;
                    }                    
                }
            }
        }

        /// <summary>
        /// Base values are applied first; the method then returns early unless properties is a
        /// LineProperties and obj is a legacy Line, so any other legacy object gets only the base
        /// values.
        /// </summary>
        public override void SetPropertiesFromLegacy(GrObject obj, ShapeBasicProperties properties)
        {
            //set the base properties
            base.SetPropertiesFromLegacy(obj, properties);

            var prop = properties as LineProperties;
            if (prop == null)
            {
                return;
            }

            var legacyLine = obj as LandeVio.Import.LegacyObjects.Line;
            if (legacyLine == null)
            {
                return;
            }

            // The legacy width is converted with UoMHelper.UomToDip before it is used as the
            // stroke thickness.
            prop.LineThickness =
                UoMHelper.UomToDip((double) legacyLine.LineWidth);

            prop.LineColor = new SolidColorBrush(legacyLine.ForegroundColor.ToColor());
        }
    }
}
