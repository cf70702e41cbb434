/*
 * Adds a fill brush and a read-only rotation angle to the line properties and extends the binary
 * format with the fill. SetupShapeBindings keeps the Shape and a RotateTransform that may arrive
 * in separate calls, passes each target on to LineProperties, and ties the shape's Margin to
 * LineThickness. Encode and Decode call the base first, so the fill comes after the line fields in
 * the stream.
 */
using System.ComponentModel;
using System.Windows.Media;
using System.Windows.Shapes;
using App.Printing;
using LandeVio.UI.Extensions;
using LandeVio.UI.Designer.Properties.Attributes;
using LandeVio.UI.Interception;

namespace LandeVio.UI.Designer.Properties
{
    [NotifyPropertyChanged]
    public class RectanglePropertiesBase : LineProperties
    {
        /// <summary>
        /// Separate from the private _shape in LineProperties; both are set from the same Shape
        /// target.
        /// </summary>
        private Shape _shape;

        private static readonly DesignerProperty<Shape, Brush> FillProperty = new DesignerProperty<Shape, Brush>(
            "Fill", s => s.Fill, (s, v) => s.Fill = v);

        [LocalizedDisplayName("PropertiesDictionary.NameFill")]
        [LocalizedCategory("PropertiesDictionary.CategoryElement")]
        [LocalizedDescription("PropertiesDictionary.DescFill")]
        public Brush Fill
        {
            get { return GetProperty(FillProperty, _shape); }
            set { SetProperty(FillProperty, _shape, value); }
        }


        private RotateTransform _rotateTransform;

        /// <summary>
        /// The setter lambda is empty, so assigning Angle never rotates the shape; the value shown
        /// comes from the transform.
        /// </summary>
        private static readonly DesignerProperty<RotateTransform, double> AngleProperty = new DesignerProperty<RotateTransform, double>(
            "Angle", 0, r => r.Angle, (r, v) => { });

        [LocalizedDisplayName("PropertiesDictionary.NameAngle")]
        [ReadOnly(true)]
        [LocalizedCategory("PropertiesDictionary.CategoryGeneral")]
        [LocalizedDescription("PropertiesDictionary.DescAngle")]
        public double Angle
        {
            get { return GetProperty(AngleProperty, _rotateTransform); }
            set { SetProperty(AngleProperty, _rotateTransform, value); }
        }

        public override void SetupShapeBindings(object target)
        {
            if (target is RotateTransform)
            {
                _rotateTransform = target as RotateTransform;
                // Each change of the transform copies its Angle into the property, so the designer
                // shows the current rotation.
                _rotateTransform.Changed += (o, ea) => Angle = _rotateTransform.Angle;
            }

            if (target is Shape)
            {
                _shape = target as Shape;
            }

            base.SetupShapeBindings(target);

            // Bound after the base call because LineThickness reads the Shape that LineProperties
            // stores there; MarginScaleSource with factor -0.5 derives the margin from the
            // thickness.
            if (target is Shape)
            {
                var converter = new MarginScaleSource { ScaleFactor = -0.5 };
                NotifyPropertyChangedTransparentProxyBase.CreateBinding(target, Shape.MarginProperty, this, "LineThickness", converter, null);
            }
        }


        /// <summary>
        /// Writes a boolean flag and, when a fill exists, its color string, which requires a
        /// SolidColorBrush. A non-Line shape writes no '`' marker, so LineProperties.Decode peeks
        /// at this flag byte (0 or 1), which never matches the marker.
        /// </summary>
        public override void Encode(System.IO.BinaryWriter writer)
        {
            base.Encode(writer);

            if(Fill == null)
            {
                writer.Write(false);
            }
            else
            {
                writer.Write(true);
                writer.Write(((SolidColorBrush)Fill).Color.ToString());
            }            
        }

        public override void Decode(System.IO.BinaryReader reader, ShapeBasicProperties properties)
        {
            base.Decode(reader, properties);

            var fill = properties as RectanglePropertiesBase;
            if (fill != null)
            {
                // A false flag reads no string and leaves Fill as it was.
                if (reader.ReadBoolean())
                {
                    var fillHex = reader.ReadString();
                    fill.Fill = new SolidColorBrush(fillHex.HexToColor());
                }
            }
        }
    }
}
