using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using LandeVio.Controls;
using LandeVio.UI.Core.Resources;
using LandeVio.UI.Designer.Shapes;
using LandeVio.UI.Designer.Properties;

namespace LandeVio.UI.Designer.Composites
{
	/// <summary>
	/// Represents a Text On A Path Constant shape.
	/// </summary>
	public sealed class TextOnAPathConstantShape : SimpleRectangleBase
	{
		public new RectangleProperties Properties
		{
			get { return base.Properties as RectangleProperties; }
		}

		/// <summary>
		/// TextOnAPath control.
		/// </summary>
		protected TextOnAPath TextControl;

		/// <summary>
		/// Initializes a new instance of the <see cref="TextOnAPathConstantShape"/> class.
		/// </summary>
		/// <param name="origin">Origin of the shape.</param>
		/// <param name="context">The DesignerContext instance. Must be live as long as the shape is in use.</param>
		public TextOnAPathConstantShape(
			Point origin,
			IDesignerContext context)
			: base(SimpleRectangleBehaviors.Move | SimpleRectangleBehaviors.Resize |
				SimpleRectangleBehaviors.Rotate | SimpleRectangleBehaviors.Mirror)
		{
			// Unlike the RFID shapes, this shape can be moved, resized, rotated and mirrored.
			this.InitializeComponent(this.CreateRectangle(), origin, context);
		}

		/// <summary>
		/// Initializes the shape's visual appearance.
		/// </summary>
		public override void FinishCreatingShape()
		{
			base.FinishCreatingShape();

			var grid = new Grid();
			this.ContentControl.Content = grid;

			// An EllipseGeometry with no size set is only a placeholder path until the bindings
			// supply one.
			this.TextControl = new TextOnAPath
								   {
									   Text = Strings.General.TextOnAPathDefaultText,
									   FontSize = 12.0,
									   FontFamily = new FontFamily("Arial"),
									   TextPath = new EllipseGeometry()
								   };

			// The shape goes in first so the curved text is drawn above it.
			var index = grid.Children.Add(this.Shape);
			index = grid.Children.Add(this.TextControl);

			// The bindings are set after TextControl exists, so that the text control can be
			// bound.
			this.InitializeShapeProperties();

			this.Properties.LineThickness = 0.0d;
			// Scaling by -1 on both axes flips the content, which is the same as a 180 degree
			// rotation.
			this.ContentControl.Element.TransformBehavior.ScaleTransform(-1, -1);
		}

		protected void InitializeShapeProperties()
		{
			var basicProperties = this.Properties as ShapeBasicProperties;

			if (basicProperties != null)
			{
				this.TextControl.DataContext = basicProperties;
				basicProperties.SetupShapeBindings(this.TextControl);
			}
		}
	}
}
