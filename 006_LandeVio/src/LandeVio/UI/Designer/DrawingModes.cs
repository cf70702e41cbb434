namespace LandeVio.UI.Designer
{
    /// <summary>
    /// Drawing modes of the label designer. Shapes, property editors and element styles are
    /// registered under a mode's name (see DesignerModule); the numeric value is written into
    /// copy/paste and undo buffers, so values must not be reordered.
    /// </summary>
    public enum DrawingModes
    {
        None = 0,

        // Modes with a registered shape and property editor.
        TextConstantObject,
        TextTableObject,
        TextDateObject,
        TextIncrementalObject,
        RfidConstantObject,
        RfidTableObject,
        RfidDateObject,
        RfidIncrementalObject,
        BarcodeConstantObject,
        BarcodeTableObject,
        BarcodeDateObject,
        BarcodeIncrementalObject,
        ImageFileObject,
        ImageTableObject,
        LineObject,
        PathObject,
        RectangleObject,
        EllipseObject,
        TriangleObject,
        WordArtTextObject,
        TextOnAPathConstantObject,
        GroupObject,

        // Legacy label objects (FromLegacy); DesignerModule maps them onto the modes above.
        Line = 100,
        Ellipse,
        Rectangle,
        StandardTriangle,
        ConstantImage,
        TableImage,
        ConstantText,
        TableText,
        DateText,
        IncrementalText,
        ConstantBarcode,
        TableBarcode,
        DateBarcode,
        IncrementalBarcode,
        Arrow,
        Polyline,
        Polygon,
        Curve,
        Freehand,

        // Ribbon insert commands and element type changes.
        Text = 200,
        BarText,
        FieldPerCharacterText,
        FieldPerCharacterBarText,
        DateBarText,
        IncrementingText,
        IncrementBarText,
        LineSegment,
        Circle,
        Arc,
        Triangle,
        DataSourceText,
        QrCode,
        Barcode,
        ImpEleImage,
        InputField,
        Table,
        Spacer,
        IndexedSerialNumber,
        Sequence,
        DateTime,
        Image,
        DataSourceImage,

        // RFID elements created as XML elements by the designer view.
        RfidElements = 300,
        RfidBlockElements,
        RfidPageElements,
        RfidUnBlockElements
    }
}

namespace LandeVio.UI.Designer
{
    /// <summary>
    /// Maps the legacy, ribbon and type-change modes onto the modes that DesignerModule registers
    /// shapes, property editors and styles for.
    /// </summary>
    public static class DrawingModesExtensions
    {
        public static DrawingModes ToRegisteredMode(this DrawingModes mode)
        {
            switch (mode)
            {
                case DrawingModes.Line:
                case DrawingModes.LineSegment:
                    return DrawingModes.LineObject;
                case DrawingModes.Polyline:
                case DrawingModes.Polygon:
                case DrawingModes.Arc:
                    return DrawingModes.PathObject;
                case DrawingModes.Ellipse:
                case DrawingModes.Circle:
                    return DrawingModes.EllipseObject;
                case DrawingModes.Rectangle:
                case DrawingModes.Spacer:
                    return DrawingModes.RectangleObject;
                case DrawingModes.StandardTriangle:
                case DrawingModes.Triangle:
                    return DrawingModes.TriangleObject;
                case DrawingModes.ConstantImage:
                case DrawingModes.Image:
                case DrawingModes.ImpEleImage:
                    return DrawingModes.ImageFileObject;
                case DrawingModes.TableImage:
                case DrawingModes.DataSourceImage:
                    return DrawingModes.ImageTableObject;
                case DrawingModes.ConstantText:
                case DrawingModes.Text:
                case DrawingModes.InputField:
                    return DrawingModes.TextConstantObject;
                case DrawingModes.TableText:
                case DrawingModes.FieldPerCharacterText:
                case DrawingModes.Table:
                    return DrawingModes.TextTableObject;
                case DrawingModes.DateText:
                case DrawingModes.DateTime:
                    return DrawingModes.TextDateObject;
                case DrawingModes.IncrementalText:
                case DrawingModes.IncrementingText:
                case DrawingModes.IndexedSerialNumber:
                case DrawingModes.Sequence:
                    return DrawingModes.TextIncrementalObject;
                case DrawingModes.ConstantBarcode:
                case DrawingModes.BarText:
                    return DrawingModes.BarcodeConstantObject;
                case DrawingModes.TableBarcode:
                case DrawingModes.FieldPerCharacterBarText:
                    return DrawingModes.BarcodeTableObject;
                case DrawingModes.DateBarcode:
                case DrawingModes.DateBarText:
                    return DrawingModes.BarcodeDateObject;
                case DrawingModes.IncrementalBarcode:
                case DrawingModes.IncrementBarText:
                    return DrawingModes.BarcodeIncrementalObject;
                default:
                    return mode;
            }
        }
    }
}
