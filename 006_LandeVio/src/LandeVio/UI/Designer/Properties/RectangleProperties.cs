/*
 * Exposes a WPF rectangle's corner radii to the designer property grid and adds them to the base
 * class's binary encoding and legacy import. The radius accessors pass the rectangle stored by
 * SetupShapeBindings to static DesignerProperty descriptors. Encode and Decode append the radii
 * after the base data, and SetPropertiesFromLegacy copies fill, line and radius values from an
 * imported legacy rectangle.
 */
using System.IO;
using LandeVio.Controls;
using LandeVio.Import.LegacyObjects;
using LandeVio.UI.Extensions;
using LandeVio.UI.Interception;
using LandeVio.UI.Properties;
using LandeVio.Core;
using LandeVio.Core.Helpers;
using LandeVio.UI.Designer.Properties.Attributes;


namespace LandeVio.UI.Designer.Properties
{
    /// <summary>
    /// Rectangle shape properties.
    /// </summary>
    public class RectangleProperties : RectanglePropertiesBase
    {
        #region Properties

        /// <summary>
        /// Null until SetupShapeBindings receives a Rectangle target; the radius accessors pass it
        /// on as it is.
        /// </summary>
        private System.Windows.Shapes.Rectangle rectangle = null;
        /// <summary>
        /// Static and shared by every instance; its lambdas map the CornerRadiusX name to the
        /// shape's RadiusX, as the next descriptor maps CornerRadiusY to RadiusY.
        /// </summary>
        private static readonly DesignerProperty<System.Windows.Shapes.Rectangle, double> cornerRadiusXDesignerProperty = 
            new DesignerProperty<System.Windows.Shapes.Rectangle, double>("CornerRadiusX", rect => rect.RadiusX, (rect, v) => rect.RadiusX = v);

        private static readonly DesignerProperty<System.Windows.Shapes.Rectangle, double> cornerRadiusYDesignerProperty = 
            new DesignerProperty<System.Windows.Shapes.Rectangle, double>("CornerRadiusY", rect => rect.RadiusY, (rect, v) => rect.RadiusY = v);

        /// <summary>
        /// The X axis radius of border corners (defines rounded angles).
        /// </summary>
        public double CornerRadiusX
        {
            get
            {
                return this.GetProperty(cornerRadiusXDesignerProperty, rectangle);
            }
            set
            {
                this.SetProperty(cornerRadiusXDesignerProperty, rectangle, value);
            }
        }

        /// <summary>
        /// The Y axis radius of border corners.
        /// </summary>
        public double CornerRadiusY
        {
            get
            {
                return this.GetProperty(cornerRadiusYDesignerProperty, rectangle);
            }
            set
            {
                this.SetProperty(cornerRadiusYDesignerProperty, rectangle, value);
            }
        }

        public override void SetupShapeBindings(object target)
        {
            // Other target types, such as a derived class's TextBox, leave the field unchanged;
            // the base call runs in every case.
            if (target is System.Windows.Shapes.Rectangle)
            {
                rectangle = target as System.Windows.Shapes.Rectangle;
            }
            base.SetupShapeBindings(target);
        }

        /// <summary>
        /// Reads CornerRadiusX; setting it sets both radii.
        /// </summary>
        [LocalizedCategory("PropertiesDictionary.CategoryBorder")]
        [LocalizedDisplayName("PropertiesDictionary.NameCornerRadius")]
        [LocalizedDescription("PropertiesDictionary.DescCornerRadius")]
        public double CornerRadius
        {
            // Reads only the X radius: after CornerRadiusX = 4 and CornerRadiusY = 8 this returns
            // 4.
            get { return CornerRadiusX; }
            set
            {
                CornerRadiusX = value;
                CornerRadiusY = value;
            }
        }
        #endregion Properties
        #region Methods

        /// <summary>
        /// Encodes the <see cref="RectangleProperties"/> object into a <see cref="BinaryWriter"/> instance.
        /// </summary>
        /// <param name="writer"><see cref="BinaryWriter"/> stream.</param>
        public override void Encode(BinaryWriter writer)
        {
            // The radii follow the base data as two doubles, X then Y; Decode reads them in this
            // order, and derived classes append their fields after them.
            base.Encode(writer);
            writer.Write(CornerRadiusX);
            writer.Write(CornerRadiusY);
        }

        /// <summary>
        /// Decodes a <see cref="BinaryReader"/>, extracting properties
        /// and changing the values of the internal the <see cref="RectangleProperties"/>
        /// object.
        /// </summary>
        /// <param name="reader"><see cref="BinaryReader"/> stream.</param>
        /// <param name="properties">An instance of the properties.</param>
        public override void Decode(BinaryReader reader, ShapeBasicProperties properties)
        {
            // Values go into the passed instance, not this one, and the two doubles are read only
            // when it is a RectangleProperties.
            base.Decode(reader, properties);
            var rectProperties = properties as RectangleProperties;
            if (rectProperties != null)
            {
                rectProperties.CornerRadiusX = reader.ReadDouble();
                rectProperties.CornerRadiusY = reader.ReadDouble();
            }
        }

        public override void SetPropertiesFromLegacy(GrObject obj, ShapeBasicProperties properties)
        {
            base.SetPropertiesFromLegacy(obj, properties);

            // These returns come after the base import has already run, so other types keep only
            // the base values.
            var propsRect = properties as RectangleProperties;
            if (propsRect == null) return;

            var rect = obj as Rect;
            if (rect == null) return;

            if (!rect.IsTransparentBackground)
                propsRect.Fill = new System.Windows.Media.SolidColorBrush(rect.BackgroundColor.ToColor());

            // The legacy width passes through UoMHelper.UomToDip, and the line colour gets a new
            // brush even when the background is transparent.
            propsRect.LineThickness = UoMHelper.UomToDip(rect.LineWidth);
            propsRect.LineColor = new System.Windows.Media.SolidColorBrush(rect.ForegroundColor.ToColor());

            var roundRect = obj as RoundRect;
            if (roundRect != null)
            {
                // Reached only by objects that passed the Rect check; setting CornerRadius gives
                // both radii this value.
                var radius = UoMHelper.UomToDip(roundRect.Radius);
                propsRect.CornerRadius = radius;
            }
        }
        #endregion Methods
    }
}
