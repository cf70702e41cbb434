/*
 * Previews a single label: a canvas inside a Viewbox is sized to the label's width and height, and
 * each render fills it with one ellipse or rectangle placed at the origin. The canvas is turned 90
 * degrees for landscape orientation and 0 otherwise. Setting LabelDefinition resizes the canvas
 * and requests a render; no PropertyChanged subscription is made, so later edits to the same model
 * show only when something else causes a render.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using LandeVio.UI.Extensions;
using LandeVio.Data.Model;
using Label = LandeVio.Data.Model.Label;
using LandeVio.Core.Helpers;

namespace LandeVio.UI.Controls
{
    /// <summary>
    ///     Interaction logic for LabelVisualizer.xaml
    /// </summary>
    public sealed partial class LabelVisualizer
    {
        private readonly RotateTransform _transform;

        public LabelVisualizer()
        {
            InitializeComponent();

            // Starts at 0 degrees, and OnRender sets the real angle; with no origin set, the
            // canvas turns about its top-left corner.
            _transform = new RotateTransform(0);
            labelCanvas.RenderTransform = _transform;
        }

        /// <summary>
        ///     Dependency properties
        ///  </summary>
        public static readonly DependencyProperty LabelDefinitionProperty =
            DependencyProperty.Register("LabelDefinition", typeof (Label), typeof (LabelVisualizer),
                new PropertyMetadata(default(Label), OnLabelDefinitionChanged));

        /// <summary>
        ///     Method that is fired once the <see cref="LabelDefinitionProperty"/> is
        ///     updated.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnLabelDefinitionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var visualizer = d as LabelVisualizer;
            if (visualizer == null) return;

            var newLabel = e.NewValue as Label;

            visualizer.OnLabelDefinitionChangedInternal(newLabel);
        }

        private void OnLabelDefinitionChangedInternal(Label newLabel)
        {
            // A null definition leaves the canvas at its previous size and requests no render.
            if (newLabel == null) return;

            // Make sure we show the paper size set
            labelCanvas.Width = newLabel.Width;
            labelCanvas.Height = newLabel.Height;

            InvalidateVisual();
        }

        /// <summary>
        ///     Method that provides a visual representation to indicate whether or
        ///     not to display the <see cref="LabelDefinition"/> indicator.
        /// </summary>
        public Label LabelDefinition
        {
            get { return (Label) GetValue(LabelDefinitionProperty); }
            set { SetValue(LabelDefinitionProperty, value); }
        }

        /// <summary>
        ///     Update the canvas drawing surface.
        /// </summary>
        /// <param name="drawingContext"></param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            if (LabelDefinition != null)
            {
                labelCanvas.Children.Clear();

                // Landscape is detected with Contains, so any orientation text that includes the
                // landscape field value turns the label by 90 degrees.
                _transform.Angle = LabelDefinition.Orientation.Contains(EnumHelper.GetFieldValue(OrientationType.Landscape)) ? 90 : 0;

                // Placed at the origin so the shape exactly covers the canvas, which was sized to
                // the same width and height.
                DrawShape(new Point(0, 0));
            }

            base.OnRender(drawingContext);
        }

        /// <summary>
        ///     Draws the label to the display area.
        /// </summary>
        /// <param name="coordinate"></param>
        private void DrawShape(Point coordinate)
        {
            // Construct shape
            Shape shape = GetShape();

            // Position shape
            Canvas.SetTop(shape, coordinate.Y);
            Canvas.SetLeft(shape, coordinate.X);

            // Add shape to canvas
            labelCanvas.Children.Add(shape);
        }

        /// <summary>
        ///     Retrieves an <see cref="Ellipse"/> or <see cref="Rectangle"/> to use as
        /// the graphical representation.
        /// </summary>
        /// <returns></returns>
        private Shape GetShape()
        {
            // Same choice between ellipse and rectangle as the sheet preview, with a stroke twice
            // as thick, 200 model units.
            if (LabelDefinition.Shape.Equals(EnumHelper.GetFieldValue(LabelShapeType.Round)))
            {
                // Create ellipse
                var ellipse = new Ellipse
                {
                    Width = LabelDefinition.Width,
                    Height = LabelDefinition.Height,
                    Stroke = new SolidColorBrush(Colors.Black),
                    StrokeThickness = 200,
                    Fill = new SolidColorBrush(Colors.White),
                    SnapsToDevicePixels = true
                };

                return ellipse;
            }
            // Default, otherwise create and return rectangle
            var rectangle = new Rectangle
            {
                Width = LabelDefinition.Width,
                Height = LabelDefinition.Height,
                Stroke = new SolidColorBrush(Colors.Black),
                StrokeThickness = 200,
                RadiusX = LabelDefinition.Radius,
                RadiusY = LabelDefinition.Radius,
                Fill = new SolidColorBrush(Colors.White),
                SnapsToDevicePixels = true
            };

            return rectangle;
        }
    }
}
