/*
 * Wraps one designer shape. The constructor maps a drawing mode to a fresh shape object.
 * RestoreFrom rebuilds an element from bytes: it reads a fixed header, creates the shape for the
 * stored mode, lets the shape read its own data from the same reader, and then applies the stored
 * angle. The shape stays null for the Edit and Draw modes, and both SetRotationAngle and
 * RestoreFrom check for that.
 */
using System;
using System.IO;
using System.Windows;
using LandeVio.Core;
using LandeVio.UI.Elements.Designer.Shapes;


namespace LandeVio.UI.Elements
{
    public class VisualDesignerElement
    {
        /// <summary>
        /// Set once in the constructor and never replaced; it is null when the mode creates no
        /// shape.
        /// </summary>
        private SimpleShape shape;

        public SimpleShape Shape
        {
            get { return shape; }
        }

        /// <summary>
        /// Each shape constructor installs its own properties type, which decides what
        /// SetRotationAngle and the shape's own restore can act on. Edit and Draw leave the shape
        /// null. Any mode value outside the listed cases, such as an unknown integer read from
        /// saved data, throws ArgumentOutOfRangeException.
        /// </summary>
        public VisualDesignerElement(DrawingModes mode, Point origin)
        {
            switch (mode)
            {
                case DrawingModes.NewTextConstant:
                    shape = new Designer.Shapes.TextConstantShape();
                    break;
                case DrawingModes.NewTextTable:
                    shape = new Designer.Shapes.TextTableShape();
                    break;
                case DrawingModes.NewTextDate:
                    shape = new Designer.Shapes.TextDateShape();
                    break;
                case DrawingModes.NewTextIncremental:
                    shape = new Designer.Shapes.TextIncrementalShape();
                    break;
                case DrawingModes.NewBarcodeConstant:
                    shape = new Designer.Shapes.BarcodeConstantShape();                    
                    break;
                case DrawingModes.NewBarcodeTable:
                    shape = new Designer.Shapes.BarcodeTableShape();
                    break;
                case DrawingModes.NewBarcodeDate:
                    shape = new Designer.Shapes.BarcodeDateShape();
                    break;
                case DrawingModes.NewBarcodeIncremental:
                    shape = new Designer.Shapes.BarcodeIncrementalShape();
                    break;
                case DrawingModes.NewImageFile:
                    shape = new Designer.Shapes.ImageFileShape();
                    break;
                case DrawingModes.NewImageTable:
                    shape = new Designer.Shapes.ImageTableShape();
                    break;
                case DrawingModes.NewLine:
                    shape = new Designer.Shapes.SimpleLine();
                    break;
                case DrawingModes.NewPath:
                    shape = new Designer.Shapes.SimplePath();
                    break;
                case DrawingModes.NewRectangle:
                    shape = new Designer.Shapes.SimpleRectangle();
                    break;
                case DrawingModes.NewTriangle:
                    shape = new Designer.Shapes.SimpleTriangle();
                    break;
                case DrawingModes.NewEllipse:
                    shape = new Designer.Shapes.SimpleEllipse();
                    break;
                case DrawingModes.NewWordArt:
                    shape = new Designer.Shapes.Solid3DTextConstant();
                    break;
                case DrawingModes.NewTextOnAPath:
                    shape = new Designer.Shapes.TextOnAPathShape();
                    break;
                case DrawingModes.NewGroup:
                    shape = new Designer.Shapes.GroupShape();
                    break;
                case DrawingModes.NewRfidConstant:
                    shape = new Designer.Shapes.RfidConstantShape();
                    break;
                case DrawingModes.NewRfidTable:
                    shape = new Designer.Shapes.RfidTableShape();
                    break;
                case DrawingModes.NewRfidDate:
                    shape = new Designer.Shapes.RfidDateShape();
                    break;
                case DrawingModes.NewRfidIncremental:
                    shape = new Designer.Shapes.RfidIncrementalShape();
                    break;
                case DrawingModes.Edit:
                case DrawingModes.Draw:
                    break;
                default:
                    throw new ArgumentOutOfRangeException("mode", mode, null);
            }
        }

        /// <summary>
        /// Only properties derived from RectanglePropertiesBase carry an angle; for any other
        /// properties type, or when there is no shape, the call does nothing.
        /// </summary>
        public void SetRotationAngle(double angle)
        {
            if (this.shape == null) return;

            var properties = this.shape.Properties as Designer.Properties.RectanglePropertiesBase;

            if (properties != null)
                properties.Angle = angle;
        }

        /// <summary>
        /// Expects a header of a 4-byte mode, five 8-byte doubles for x, y, width, height and
        /// angle, and a 1-byte flag, which is 45 bytes in all. When the flag is true, two 4-byte
        /// integers follow, making 53 bytes, and the shape's own data comes after the header. A
        /// buffer that ends early makes the reader throw EndOfStreamException.
        /// </summary>
        public static VisualDesignerElement RestoreFrom(byte[] buffer) 
        {
            using (var stream = new MemoryStream(buffer)) 
            {
                using (var reader = new BinaryReader(stream))
                {
                    // The integer is cast without a range check; an unknown value is rejected
                    // later, by the constructor.
                    DrawingModes mode = (DrawingModes)reader.ReadInt32();

                    double x = reader.ReadDouble();
                    double y = reader.ReadDouble();

                    var origin = new System.Windows.Point(x, y);

                    double w = reader.ReadDouble();
                    double h = reader.ReadDouble();
                    double angle = reader.ReadDouble();
                    if (reader.ReadBoolean())
                    {
                        var count = reader.ReadInt32();
                        var points = reader.ReadInt32();
                    }
                    
                    // The shape must exist before its own data can be read, so construction comes
                    // after the header and before the shape's restore.
                    VisualDesignerElement info = new VisualDesignerElement(mode, origin);

                    if (info.shape != null)
                    {
                        info.shape.RestoreFrom(reader);
                       
                        
                    }

                    // The angle is applied after the shape's restore, so the header angle wins
                    // over any angle the shape's own data may have set.
                    info.SetRotationAngle(angle);
                    return info;
                }
            }
        }
    }

}
