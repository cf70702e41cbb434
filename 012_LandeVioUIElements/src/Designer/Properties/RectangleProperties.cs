using System.IO;
using System.Windows.Shapes;
using LandeVio.UI.Core.Extensions;

namespace LandeVio.UI.Elements.Designer.Properties
{
    /// <summary>
    ///     The properties a rectangle has (excluding the basic ones from ShapeBasicProperties)
    /// </summary>
    public class RectangleProperties : RectanglePropertiesBase
    {
        private Rectangle rectangle;

        /// <summary>
        ///     Gets or sets the corner radius.
        /// </summary>
        public double CornerRadiusX { get; set; }

        /// <summary>
        ///     Gets or sets the corner radius.
        /// </summary>
        public double CornerRadiusY { get; set; }

        /// <summary>
        ///     Sets up the shape bindings.
        /// </summary>
        /// <param name="target">The target.</param>
        public override void SetupShapeBindings(object target)
        {
            // Each override checks for its own type and then passes the target on, so one object
            // can bind a Rectangle, a Shape and a UIElement in a single call.
            if (target is Rectangle)
            {
                rectangle = target as Rectangle;
            }
            base.SetupShapeBindings(target);
        }

        /// <summary>
        ///     Gets or sets the corner radius.
        /// </summary>
        public double CornerRadius
        {
            // The getter reports only the X radius; a Y radius set on its own is not reflected
            // here.
            get { return GetCornerRadiusEquivalent(); }
            set { SetCornerRadiusEquivalent(value); }
        }
        
        /// <summary>
        ///     Gets the corner radius equivalent.
        /// </summary>
        /// <returns>
        ///     The corner radius equivalent.
        /// </returns>
        private double GetCornerRadiusEquivalent()
        {
            return CornerRadiusX;
        }

        /// <summary>
        ///     Sets the corner radius equivalent.
        /// </summary>
        /// <param name="value">The value.</param>
        private void SetCornerRadiusEquivalent(double value)
        {
            // Setting the single radius makes the corners round, with both axes equal; for example
            // a value of 5 gives X = 5 and Y = 5.
            CornerRadiusX = value;
            CornerRadiusY = value;
        }

        /// <summary>
        ///     Encodes the specified writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public override void Encode(BinaryWriter writer)
        {
            base.Encode(writer);
            // Written after the fill flag from the base class; Decode reads X before Y in the same
            // order.
            writer.Write(CornerRadiusX);
            writer.Write(CornerRadiusY);
        }

        /// <summary>
        ///     Decodes the specified shape.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="properties">The properties.</param>
        public override void Decode(BinaryReader reader, ShapeBasicProperties properties)
        {
            base.Decode(reader, properties);
            RectangleProperties rect = properties as RectangleProperties;
            if (rect != null)
            {
                rect.CornerRadiusX = reader.ReadDouble();
                rect.CornerRadiusY = reader.ReadDouble();
            }
        }
    }
}
