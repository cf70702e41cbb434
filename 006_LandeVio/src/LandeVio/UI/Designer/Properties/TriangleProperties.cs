/*
 * Holds the designer properties for a rounded-corner triangle: one corner radius mirrored into X
 * and Y values, serialized after the base properties, and filled from two kinds of legacy objects.
 * Once SetupShapeBindings receives a RoundedCornersPolygon, later CornerRadius changes are pushed
 * to its ArcRoundness. Decode must read the two doubles in the same order that Encode wrote them.
 */
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using System.Windows.Media;
using LandeVio.Controls;
using LandeVio.Core.Helpers;
using LandeVio.Import.LegacyObjects;
using LandeVio.UI.Extensions;

namespace LandeVio.UI.Designer.Properties
{
    public sealed class TriangleProperties : RectanglePropertiesBase
    {
        RoundedCornersPolygon _triangle;

        public TriangleProperties()
        {
        }

        [Description("The corner radius of the border in pixels.")]
        [Category("Border")]
        public double CornerRadius
        {
            get { return CornerRadiusX; }
            set
            {
                // The old value is kept so that change notifications fire only when the radius
                // actually differs. Setting 3 over 3 raises none, but ArcRoundness is still
                // reassigned.
                var old = CornerRadiusX;
                CornerRadiusX = value;
                CornerRadiusY = value;

                if (old != CornerRadiusX)
                {
                    OnPropertyChanged(Static<UIElement>.PropertyName(p => p.RenderTransform));
                    OnPropertyChanged(Static<UIElement>.PropertyName(p => p.Clip));
                }
                // _triangle stays null until SetupShapeBindings is given a RoundedCornersPolygon.
                // Until then only the stored radii change.
                if (_triangle != null)
                {
                    _triangle.ArcRoundness = CornerRadius;
                }
            }
        }

        public double CornerRadiusX { get; set; }

        public double CornerRadiusY { get; set; }

        public override void SetupShapeBindings(object target)
        {
            // Other target types leave any polygon captured earlier in place.
            if (target is RoundedCornersPolygon)
            {
                _triangle = target as RoundedCornersPolygon;
            }
            base.SetupShapeBindings(target);
        }

        public override void Encode(System.IO.BinaryWriter writer)
        {
            base.Encode(writer);
            writer.Write(CornerRadiusX);
            writer.Write(CornerRadiusY);
        }

        public override void Decode(System.IO.BinaryReader reader, ShapeBasicProperties properties)
        {
            base.Decode(reader, properties);
            // Values go into the passed properties object, not this instance. If it is not a
            // TriangleProperties, the two doubles stay unread in the stream.
            var props = properties as TriangleProperties;
            if (props != null)
            {
                props.CornerRadiusX = reader.ReadDouble();
                props.CornerRadiusY = reader.ReadDouble();
            }
        }

        public override void SetPropertiesFromLegacy(GrObject obj, ShapeBasicProperties properties)
        {
            base.SetPropertiesFromLegacy(obj, properties);
            var props = properties as TriangleProperties;
            if (props == null)
                return;

            var objRect = obj as StandardTriangle;
            if (objRect != null)
            {
                // With a transparent background, Fill keeps whatever value the base call left.
                if (!objRect.IsTransparentBackground)
                    props.Fill = new SolidColorBrush(objRect.BackgroundColor.ToColor());

                props.LineThickness = UoMHelper.UomToDip(objRect.LineWidth);
                props.LineColor = new SolidColorBrush(objRect.ForegroundColor.ToColor());

                // The legacy radius is converted to device-independent pixels. The CornerRadius
                // setter then sets both X and Y.
                var radius = UoMHelper.UomToDip(objRect.Radius);
                props.CornerRadius = radius;
            }
            else
            {
                var objCorners = obj as WarningTriangle;
                if (objCorners != null)
                {
                    if (!objCorners.IsTransparentBackground)
                        props.Fill = new SolidColorBrush(objCorners.BackgroundColor.ToColor());

                    props.LineThickness = UoMHelper.UomToDip(objCorners.LineWidth);
                    props.LineColor = new SolidColorBrush(objCorners.ForegroundColor.ToColor());

                    // No radius is read from a WarningTriangle here, so a fixed 4 pixels is used.
                    props.CornerRadius = 4;
                }
            }
        }
    }
}
