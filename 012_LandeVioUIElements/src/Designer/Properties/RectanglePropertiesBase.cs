using System;
using System.IO;
using System.Windows.Media;
using System.Windows.Shapes;
using LandeVio.UI.Core.Extensions;

namespace LandeVio.UI.Elements.Designer.Properties
{
    /// <summary>
    ///     The rectangle like shape properties (Rectangle, BarCode and Image)
    /// </summary>
    public class RectanglePropertiesBase : LineProperties
    {
        private Shape shape;
        private RotateTransform rotation;

        /// <summary>
        ///     Gets or sets the shape fill color.
        /// </summary>
        public Brush Fill { get; set; }

        /// <summary>
        ///     Gets or sets the angle.
        /// </summary>
        public double Angle { get; set; }

        /// <summary>
        ///     Sets up the shape bindings.
        /// </summary>
        /// <param name="target">The target.</param>
        public override void SetupShapeBindings(object target)
        {
            if (target is RotateTransform)
            {
                rotation = target as RotateTransform;
                // The handler keeps Angle in step with the transform; it is added on each call, so
                // binding the same transform twice adds a second handler.
                if (rotation != null) rotation.Changed += (s, e) => Angle = rotation.Angle;
            }
            if (target is Shape)
            {
                shape = target as Shape;
            }
            // Called last so that LineProperties and ShapeBasicProperties still see the same
            // target, for example to record it as the UIElement.
            base.SetupShapeBindings(target);
        }

        /// <summary>
        ///     Encodes the specified writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public override void Encode(BinaryWriter writer)
        {
            base.Encode(writer);
            // A boolean flag precedes the colour so that a null fill round-trips; Decode reads the
            // colour only when the flag is true.
            if (Fill != null)
            {
                writer.Write(true);
                writer.Write(((SolidColorBrush) Fill).Color.ToString());
            }
            else
            {
                writer.Write(false);
            }
        }

        /// <summary>
        ///     Decodes the specified shape.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="properties">The properties.</param>
        public override void Decode(BinaryReader reader, ShapeBasicProperties properties)
        {
            base.Decode(reader, properties);
            RectanglePropertiesBase rect = properties as RectanglePropertiesBase;
            // When the flag is false Fill is left as it was rather than set to null.
            if (rect != null && reader.ReadBoolean())
            {
                String fillColor = reader.ReadString();
                rect.Fill = new SolidColorBrush(fillColor.HexToColor());
            }
        }
    }
}
