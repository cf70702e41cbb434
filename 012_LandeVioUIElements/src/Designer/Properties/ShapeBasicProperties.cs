using System.IO;
using System.Windows;
namespace LandeVio.UI.Elements.Designer.Properties
{
    /// <summary>
    ///     The properties every other element should have
    /// </summary>
    public class ShapeBasicProperties
    {
        /// <summary>
        ///     The character that signals the start of the encoded properties.
        /// </summary>
        protected const char EncoderSignal = '`';

        private UIElement element;

        /// <summary>
        ///     Gets or sets shape printing inhibition indicator.
        /// </summary>
        public bool DoNotPrint { get; set; }

        /// <summary>
        ///     Gets or sets the origin.
        /// </summary>
        public Point Origin { get; set; }

        /// <summary>
        ///     Gets or sets the size.
        /// </summary>
        public Size Size { get; set; }

        /// <summary>
        ///     Gets or sets the opacity.
        /// </summary>
        public double Opacity { get; set; }

        /// <summary>
        ///     Sets up the shape bindings.
        /// </summary>
        /// <param name="target">The target.</param>
        public virtual void SetupShapeBindings(object target)
        {
            // Only a UIElement target is kept; any other target leaves the previous binding
            // unchanged.
            if (target is UIElement)
            {
                element = target as UIElement;
            }
        }

        /// <summary>
        ///     Encodes the specified writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public virtual void Encode(BinaryWriter writer)
        {
            // Fields are written in a fixed order that Decode reads back one for one, so any field
            // added, removed or reordered here must change Decode identically or every later field
            // in the stream shifts.
            writer.Write(DoNotPrint);
            writer.Write(Origin.X);
            writer.Write(Origin.Y);
            writer.Write(Size.Width);
            writer.Write(Size.Height);
            writer.Write(Opacity);
        }

        /// <summary>
        ///     Decodes the specified shape.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="properties">The properties.</param>
        public virtual void Decode(BinaryReader reader, ShapeBasicProperties properties)
        {
            // Reads into the passed instance rather than this one, so one object can decode into
            // another; the read order must mirror Encode exactly.
            properties.DoNotPrint = reader.ReadBoolean();
            double locX = reader.ReadDouble();
            double locY = reader.ReadDouble();
            double w = reader.ReadDouble();
            double h = reader.ReadDouble();
            properties.Origin = new Point(locX, locY);
            properties.Size = new Size(w, h);
            properties.Opacity = reader.ReadDouble();
        }
    }
}
