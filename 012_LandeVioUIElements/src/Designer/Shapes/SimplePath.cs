/*
 * Path element backed by LineProperties; restoring it reads the base shape's data and then four
 * points from the same reader.
 */
using System.Windows;
using System.Drawing;
using System.IO;
using LandeVio.UI.Elements.Designer.Properties;
using Point = System.Windows.Point;


namespace LandeVio.UI.Elements.Designer.Shapes
{
    // Represents a path shape.
    public class SimplePath : SimpleShape
    {

        public SimplePath()
        {
            this.properties = new LineProperties();
        }
        /// <summary>
        /// Reads one point as X then Y, which is two doubles or 16 bytes.
        /// </summary>
        static Point ReadPoint(BinaryReader reader)
        {
            double x = reader.ReadDouble();
            double y = reader.ReadDouble();
            return new Point(x, y);
        }


        public override void RestoreFrom(BinaryReader reader)
        {
            base.RestoreFrom(reader);

            // The four points take 64 bytes after the base shape's data.
            Point p0 = ReadPoint(reader);
            Point p1 = ReadPoint(reader);
            Point p2 = ReadPoint(reader);
            Point p3 = ReadPoint(reader);

        }
    }

}
