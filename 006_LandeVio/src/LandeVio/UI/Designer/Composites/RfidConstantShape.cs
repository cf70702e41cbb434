/*
 * Builds a designer shape whose content is a grid holding the rectangle with a centred, upper-case
 * text box laid over it. The constructor gives the base no move, resize or rotate behaviours and
 * initializes the component. FinishCreatingShape then builds the visual tree, binds the text box
 * to the shape properties, and sets zero line thickness and a black fill. Subclasses hook in
 * through the virtual InitializeShapeProperties and DoShowFieldCodes; DoShowFieldCodes is empty
 * here, so a constant shape shows only what its bindings put into the text box.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using LandeVio.UI.Designer.Shapes;
using LandeVio.UI.Designer.Properties;

namespace LandeVio.UI.Designer.Composites {
    /// <summary>
    /// Represents a Rfid Constant shape.
    /// </summary>
    public class RfidConstantShape : SimpleRectangleBase {
        /// <summary>
        /// Typed view of the base properties; the as-cast gives null when they are of another type.
        /// </summary>
        public new RectangleProperties Properties
        {
            get { return base.Properties as RectangleProperties; }
        }

        /// <summary>
        /// Text box for displaying rfid value.
        /// </summary>
        private TextBox _textBox;

        /// <summary>
        /// Initializes a new instance of the <see cref="RfidConstantShape"/> class.
        /// </summary>
        /// <param name="origin">Origin of the shape.</param>
        /// <param name="context">The DesignerContext instance. Must be live as long as the shape is in use.</param>
        public RfidConstantShape(Point origin, IDesignerContext context) :
            base(SimpleRectangleBehaviors.None) {
            this.InitializeComponent(this.CreateRectangle(), origin, context);
        }

        /// <summary>
        /// Null until FinishCreatingShape has run, which is why subclasses check it before writing
        /// text.
        /// </summary>
        public TextBox TextBox {
            get { return this._textBox; }
        }
       
        public override bool IsOnTemplate {
            get { return false; }
        }

        /// <summary>
        /// Initializes the shape's visual appearance.
        /// </summary>
        public override void FinishCreatingShape() {
            base.FinishCreatingShape();

            var grid = new Grid();
            this.ContentControl.Content = grid;

            this._textBox = CreateTextBox();
            // FindResource throws if "StyleTextBox" is not found from the content control's scope;
            // the as-cast gives null if the resource is not a Style.
            this._textBox.Style = this.ContentControl.FindResource("StyleTextBox") as Style;

            // The shape is added before the text box, so the text box draws on top of it.
            var index = grid.Children.Add(this.Shape);
            index = grid.Children.Add(this._textBox);

            // Must follow the text box creation, because it sets the text box's data context;
            // subclass overrides run here too.
            this.InitializeShapeProperties();

            this.Properties.LineThickness = 0.0d;
            this.Properties.Fill = new SolidColorBrush(Colors.Black);
        }

        /// <summary>
        /// Hook that subclasses override to rewrite the text box from their data sources.
        /// </summary>
        protected virtual void DoShowFieldCodes()
        {
        }

        protected virtual void InitializeShapeProperties()
        {
            var basicProperties = this.Properties as ShapeBasicProperties;

            // Only ShapeBasicProperties can set up bindings; with any other properties type the
            // text box stays unbound.
            if (basicProperties != null)
            {
                this._textBox.DataContext = basicProperties;
                basicProperties.SetupShapeBindings(this._textBox);
            }
        }

        private static TextBox CreateTextBox()
        {
            // CharacterCasing.Upper turns typed letters into capitals, and AcceptsReturn false
            // keeps the box to a single line.
            var resultTextBox = new TextBox
            {
                TextAlignment = TextAlignment.Center,
                FontSize = 10,
                FontFamily = new FontFamily("Arial"),
                CharacterCasing = CharacterCasing.Upper,
                Background = new SolidColorBrush(Colors.Transparent),
                AcceptsReturn = false,
                AllowDrop = false,
                MinWidth = 70.0,
                Height = 24.0,
            };

            return resultTextBox;
        }
    }
}
