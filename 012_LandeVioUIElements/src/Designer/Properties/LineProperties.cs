/*
 * Holds a line's thickness, colour, style and end points, and writes them to or reads them from a
 * binary stream after the base shape fields. The stream carries no field names, so Encode and
 * Decode must keep the same order, and subclasses add their own fields after these. The end points
 * are kept in a private Line and are written as a trailing block that starts with the signal
 * character and a version number; Decode finds this block by peeking.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Media;
using System.Windows.Shapes;
using LandeVio.Core.Extensions;
using LandeVio.UI.Core.Extensions;
namespace LandeVio.UI.Elements.Designer.Properties
{
    /// <summary>
    ///     The properties a line has (excluding the basic ones from ShapeBasicProperties)
    /// </summary>
    public class LineProperties : ShapeBasicProperties
    {
        /// <summary>
        /// Written after the signal character. Decode reads it but does not check it.
        /// </summary>
        private const int FileVersion = 1;

        /// <summary>
        /// Holds the end point coordinates that Encode writes and Decode fills in.
        /// </summary>
        private Line shape = new Line();
        private readonly DoubleCollection smallDashed = new DoubleCollection { 2.0, 2 };
        private readonly DoubleCollection mediumDashed = new DoubleCollection { 4.0, 4 };
        private readonly DoubleCollection largeDashed = new DoubleCollection { 6.0, 6 };

        /// <summary>
        ///     Gets or sets line thickness.
        /// </summary>
        public double LineThickness { get; set; }

        /// <summary>
        ///     Gets or sets line color.
        /// </summary>
        public Brush LineColor { get; set; }

        /// <summary>
        ///     Gets or sets line style.
        /// </summary>
        public LineStyle LineStyle { get; set; }
        

        /// <summary>
        ///     Gets a dash's array definition.
        /// </summary>
        public DoubleCollection LineDashArray { get; set; } 

        /// <summary>
        /// The coordinates are doubles but are cast to float here, so some precision can be lost.
        /// </summary>
        public System.Drawing.PointF Point1 => new System.Drawing.PointF((float) shape.X1, (float) shape.Y1);
        public System.Drawing.PointF Point2 => new System.Drawing.PointF((float) shape.X2, (float) shape.Y2);

        /// <summary>
        ///     Encodes the specified writer.
        /// </summary>
        /// <param name="writer">The writer.</param>
        public override void Encode(BinaryWriter writer)
        {
            // The base fields come first because Decode reads them before the line fields.
            base.Encode(writer);

            writer.Write(LineThickness);
            writer.Write(((SolidColorBrush) LineColor).Color.ToString());
            writer.Write(LineStyle.SerializeToString());

            if (shape != null)
            {
                // The signal character marks that the version and the four coordinates follow, so
                // a reader can tell whether the block is there.
                writer.Write(EncoderSignal);
                writer.Write(FileVersion);
                Line line = shape;
                writer.Write(line.X1);
                writer.Write(line.Y1);
                writer.Write(line.X2);
                writer.Write(line.Y2);
            }
        }

        /// <summary>
        ///     Decodes the specified shape.
        /// </summary>
        /// <param name="reader">The reader.</param>
        /// <param name="properties">The properties.</param>
        public override void Decode(BinaryReader reader, ShapeBasicProperties properties)
        {
            // The base class reads its fields first; this matches the order used by Encode.
            base.Decode(reader, properties);
            LineProperties lineProperties = properties as LineProperties;
            if (lineProperties != null)
            {
                lineProperties.LineThickness = reader.ReadDouble();
                String lineColor = reader.ReadString();
                lineProperties.LineColor = new SolidColorBrush(lineColor.HexToColor());
                String strLineStyle = reader.ReadString();
                lineProperties.LineStyle = strLineStyle.DeserializeFromString<LineStyle>();
                // PeekChar returns -1 at the end of the stream. In that case nothing matches and
                // the coordinates are left unchanged.
                if (reader.PeekChar().Equals((int) EncoderSignal))
                {
                    reader.ReadChar();
                    // The version is read only to move past it.
                    reader.ReadInt32(); // Version
                    double x1 = reader.ReadDouble();
                    double y1 = reader.ReadDouble();
                    double x2 = reader.ReadDouble();
                    double y2 = reader.ReadDouble();
                    // The coordinates go into this object's own line.
                    Line line = shape;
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
    }
}
