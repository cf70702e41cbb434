/*
 * Draws a preview of a whole label sheet from a Label model, with an arrow that is turned and
 * moved to match print direction and orientation. Setting LabelDefinition moves the
 * PropertyChanged subscription from the old model to the new one, sizes the sheet canvas to the
 * paper, and requests a new render. Each OnRender rebuilds the canvas children, one shape per row
 * and column cell placed by GetRowY and GetColumnX, and then updates the arrow. The sheet canvas
 * sits inside a Viewbox, so positions, sizes and stroke widths are all in the model's own length
 * units and are scaled together to fit the control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using LandeVio.UI.Extensions;
using LandeVio.Core.Helpers;
using LandeVio.Data.Model;
using Label = LandeVio.Data.Model.Label;
using System.ComponentModel;

namespace LandeVio.UI.Controls
{
    /// <summary>
    ///     This control provides the visualisation of the sheets area based on layout.
    /// </summary>
    public sealed partial class LabelSheetVisualizer
    {
        /// <summary>
        /// Model that this control is currently subscribed to, kept apart from LabelDefinition so
        /// the Unloaded handler knows which model to detach from.
        /// </summary>
        private Label _label;
        /// <summary>
        /// A single transform is kept so UpdateDirectionIndicator only changes its Angle instead of
        /// building a new transform on every render.
        /// </summary>
        private readonly RotateTransform _transform;

        public LabelSheetVisualizer()
        {
            InitializeComponent();

            // Handles print position
            _transform = new RotateTransform(270);
            // Starts at 270 degrees, the same pose UpdateDirectionIndicator uses when no label is
            // set; with no RenderTransformOrigin set, the arrow turns about its top-left corner.
            indicatorPath.RenderTransform = _transform;

            // Ensure clean up on unloaded
            Unloaded += UnsubscribeEvents;
            Loaded += SubscribeEvents;
        }

        /// <summary>
        ///     Attach events again when the control is loaded.
        /// </summary>
        private void SubscribeEvents(object sender, RoutedEventArgs e)
        {
            Unloaded -= UnsubscribeEvents;
            Unloaded += UnsubscribeEvents;

            if (_label != null)
            {
                _label.PropertyChanged -= OnLabelPropertyChanged;
                _label.PropertyChanged += OnLabelPropertyChanged;
            }

            UpdateLabelProperties();
            this.InvalidateVisual();
        }

        /// <summary>Dependency property provider for <see cref="ShowIndicator"/></summary>
        public static readonly DependencyProperty ShowIndicatorProperty =
            DependencyProperty.Register("ShowIndicator", typeof (bool), typeof (LabelSheetVisualizer),
                new PropertyMetadata(default(bool), OnShowIndicatorChanged));

        /// <summary>Dependency property provider for <see cref="LabelDefinition"/></summary>
        public static readonly DependencyProperty LabelDefinitionProperty =
            DependencyProperty.Register("LabelDefinition", typeof (Label), typeof (LabelSheetVisualizer),
                new PropertyMetadata(default(Label), OnLabelDefinitionChanged));

        /// <summary>
        ///     Method that is fired once the <see cref="ShowIndicatorProperty"/> is
        ///     updated.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnShowIndicatorChanged(DependencyObject d,
            DependencyPropertyChangedEventArgs e)
        {
            var visualizer = d as LabelSheetVisualizer;
            if (visualizer == null) return;

            // The flag only forces a new render; the arrow itself is repositioned inside OnRender.
            visualizer.OnShowIndicatorChangedInternal((bool) e.NewValue);
        }

        private void OnShowIndicatorChangedInternal(bool showIndicatorChanged)
        {
            this.InvalidateVisual();
        }

        /// <summary>
        ///     Method that is fired once the <see cref="LabelDefinitionProperty"/> is
        ///     updated.
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void OnLabelDefinitionChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var visualizer = d as LabelSheetVisualizer;
            if (visualizer == null) return;

            // The as casts turn an unset value into null, which the internal handler reads as
            // nothing to detach or nothing to attach.
            var newLabelDef = e.NewValue as Label;
            var oldLabelDef = e.OldValue as Label;

            visualizer.OnLabelDefinitionChangedInternal(newLabelDef, oldLabelDef);
        }

        private void OnLabelDefinitionChangedInternal(Label newLabelDef, Label oldLabelDef)
        {
            // The old model is detached first, otherwise its later edits would keep redrawing this
            // control after it was replaced.
            if (oldLabelDef != null)
            {
                oldLabelDef.PropertyChanged -= OnLabelPropertyChanged;
            }

            // Inside this callback LabelDefinition already returns the new value, so the canvas is
            // sized for the new model even though _label is assigned only afterwards.
            UpdateLabelProperties();

            if (newLabelDef != null)
            {
                newLabelDef.PropertyChanged += OnLabelPropertyChanged;
            }

            // Kept after subscribing so the Unloaded handler detaches from this same instance.
            _label = newLabelDef;
            this.InvalidateVisual();
        }


        /// <summary>
        ///     Method that provides a visual representation to indicate whether or
        ///     not to display the <see cref="Path"/> indicator.
        /// </summary>
        public bool ShowIndicator
        {
            get { return (bool) GetValue(ShowIndicatorProperty); }
            set { SetValue(ShowIndicatorProperty, value); }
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
        ///     Detach events on unloaded of the window.
        /// </summary>
        private void UnsubscribeEvents(object sender, RoutedEventArgs e)
        {
            // Only the model assigned last is detached; the handler then removes itself so it runs
            // at most once per load.
            if (_label != null)
            {
                _label.PropertyChanged -= OnLabelPropertyChanged;
            }

            Unloaded -= UnsubscribeEvents;
        }
        /// <summary>
        ///     Update the canvas drawing surface.
        /// </summary>
        /// <param name="drawingContext"></param>
        protected override void OnRender(DrawingContext drawingContext)
        {
            // Shapes are rebuilt from scratch on every render so they never pile up; when
            // LabelDefinition is null the canvas is left empty.
            sheetCanvas.Children.Clear();

            if (LabelDefinition != null)
            {
                // Shapes are added row by row; for example 3 rows and 2 columns give six shapes,
                // each located by GetRowY and GetColumnX.
                for (var row = 0; row < LabelDefinition.Rows; row++)
                {
                    // Calculate row
                    double y = GetRowY(row);

                    for (int column = 0; column < LabelDefinition.Columns; column++)
                    {
                        // Calculate column
                        double x = GetColumnX(column);

                        // Set and draw shape
                        Point location = new Point(x, y);
                        DrawShape(location);
                    }
                }
            }

            // Runs even without a definition, which puts the arrow back into its default pose.
            UpdateDirectionIndicator();

            base.OnRender(drawingContext);
        }

        private void UpdateDirectionIndicator()
        {
            if (LabelDefinition == null)
            {
                _transform.Angle = 270;
                // With the XAML size of 16 by 24, this moves the arrow 8 units to the right.
                Canvas.SetLeft(indicatorPath, indicatorPath.Height - indicatorPath.Width);
                Canvas.SetTop(indicatorPath, this.Margin.Top);
            }
            else
            {
                // An empty direction counts as Ttva; the four branches below pair Ttva or Ttha
                // with landscape or non-landscape orientation, and any other direction value
                // matches none of them, leaving the arrow as it was.
                if ((string.IsNullOrEmpty(LabelDefinition.TTPrintDirection)
                     || LabelDefinition.TTPrintDirection == EnumHelper.GetFieldValue(PrintDirection.Ttva)) &&
                    LabelDefinition.Orientation != EnumHelper.GetFieldValue(OrientationType.Landscape))
                {
                    _transform.Angle = 270;
                    Canvas.SetLeft(indicatorPath, indicatorPath.Height - indicatorPath.Width);
                    Canvas.SetTop(indicatorPath, Margin.Top);
                    return;
                }

                if (LabelDefinition.TTPrintDirection == EnumHelper.GetFieldValue(PrintDirection.Ttha) &&
                    LabelDefinition.Orientation != EnumHelper.GetFieldValue(OrientationType.Landscape))
                {
                    // Same place as the Ttva case, but turned the other way.
                    _transform.Angle = 90;
                    Canvas.SetLeft(indicatorPath, indicatorPath.Height - indicatorPath.Width);
                    Canvas.SetTop(indicatorPath, Margin.Top);
                    return;
                }

                if (LabelDefinition.TTPrintDirection == EnumHelper.GetFieldValue(PrintDirection.Ttha) &&
                    LabelDefinition.Orientation == EnumHelper.GetFieldValue(OrientationType.Landscape))
                {
                    // Both landscape cases put the arrow at the left edge and move it up by the
                    // top margin rather than down.
                    _transform.Angle = 180;
                    Canvas.SetLeft(indicatorPath, 0);
                    Canvas.SetTop(indicatorPath, -Margin.Top);
                    return;
                }

                if ((string.IsNullOrEmpty(LabelDefinition.TTPrintDirection) ||
                     LabelDefinition.TTPrintDirection == EnumHelper.GetFieldValue(PrintDirection.Ttva)) &&
                    LabelDefinition.Orientation == EnumHelper.GetFieldValue(OrientationType.Landscape))
                {
                    // Last branch, so it needs no return.
                    _transform.Angle = 0;
                    Canvas.SetLeft(indicatorPath, 0);
                    Canvas.SetTop(indicatorPath, -Margin.Top);
                }
            }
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
            sheetCanvas.Children.Add(shape);
        }

        /// <summary>
        ///     Retrieves an <see cref="Ellipse"/> or <see cref="Rectangle"/> to use as
        /// the graphical representation.
        /// </summary>
        /// <returns></returns>
        private Shape GetShape()
        {
            // The model stores the shape as text, so it is compared with the Round field value;
            // any other value falls through to a rectangle.
            if (LabelDefinition.Shape.Equals(EnumHelper.GetFieldValue(LabelShapeType.Round)))
            {
                // Create ellipse
                var ellipse = new Ellipse();
                ellipse.Width = LabelDefinition.Width;
                ellipse.Height = LabelDefinition.Height;
                ellipse.Stroke = new SolidColorBrush(Colors.Black);
                // The stroke width is in the same model units as Width and Height, because the
                // Viewbox scales the stroke down together with the shapes.
                ellipse.StrokeThickness = 100;
                ellipse.Fill = new SolidColorBrush(Colors.White);
                ellipse.SnapsToDevicePixels = true;

                return ellipse;
            }

            // Default, otherwise create and return rectangle
            var rectangle = new Rectangle();
            rectangle.Width = LabelDefinition.Width;
            rectangle.Height = LabelDefinition.Height;
            rectangle.Stroke = new SolidColorBrush(Colors.Black);
            rectangle.StrokeThickness = 100;
            // The corner radius comes from the model; a radius of zero gives square corners.
            rectangle.RadiusX = LabelDefinition.Radius;
            rectangle.RadiusY = LabelDefinition.Radius;
            rectangle.Fill = new SolidColorBrush(Colors.White);
            rectangle.SnapsToDevicePixels = true;

            return rectangle;
        }

        /// <summary>
        ///     Retrieve the Y position for the current label (based on row).
        /// </summary>
        /// <param name="currentRow"></param>
        /// <returns></returns>
        private double GetRowY(int currentRow)
        {
            // Fake rows to work around the nasty group issue
            // that was causing problem for 4 X 1.25 X 1.33 (and 1.40) labels
            // which basically is only 3x4, where the last row (4th row)
            // is ignored.
            double fakeRows = 0;

            if (LabelDefinition.RowGroups > 1)
            {
                // This rounds the rows per group up: with Rows 5 and RowGroups 2 the floor is 2, 2
                // times 2 is less than 5, so each group holds 3 rows.
                fakeRows = Math.Floor(LabelDefinition.Rows / LabelDefinition.RowGroups);

                if (fakeRows * LabelDefinition.RowGroups < LabelDefinition.Rows)
                {
                    fakeRows++;
                }
            }

            // Base position without groups: every earlier row adds one label height plus one row
            // gap.
            double y = (LabelDefinition.Height + LabelDefinition.RowGap) * currentRow;

            // Else calculate with group gap, if res is > 0
            if (LabelDefinition.RowGroups > 1)
            {
                // Get previous groups
                var previousGroups = Math.Floor(currentRow/fakeRows);

                // Previous groups have occured, and a gap is needed between groups,
                // calculate and add the gap
                if (previousGroups > 0)
                {
                    // At each group boundary the ordinary row gap is replaced by the group gap, so
                    // only the difference is added; with 3 rows per group, row 4 has one earlier
                    // group, giving y = 4*(Height+RowGap) + (RowGroupGap-RowGap) + MarginTop.
                    y += previousGroups*(LabelDefinition.RowGroupGap - LabelDefinition.RowGap);
                }
            }

            // Append top offset for where defined area begins
            return y + LabelDefinition.MarginTop;
        }

        /// <summary>
        /// Mirrors GetRowY across columns using Width, ColumnGap, ColumnGroups, ColumnGroupGap and
        /// MarginLeft; the extra fakeColumns &gt; 0 check guards the division by fakeColumns.
        /// </summary>
        private double GetColumnX(int currentColumn)
        {
            // Fake columns to work around the same nasty group issue
            // as the row problem.
            double fakeColumns = 0;

            if (LabelDefinition.ColumnGroups > 1)
            {
                fakeColumns = Math.Floor(LabelDefinition.Columns / LabelDefinition.ColumnGroups);

                if (fakeColumns * LabelDefinition.ColumnGroups < LabelDefinition.Columns)
                {
                    fakeColumns++;
                }
            }

            double x = (LabelDefinition.Width + LabelDefinition.ColumnGap) * currentColumn;

            // Calculate with group gap, if res is > 0
            if (LabelDefinition.ColumnGroups > 1 && fakeColumns > 0)
            {
                // Get previous groups
                var previousGroups = Math.Floor(currentColumn/fakeColumns);

                // Previous groups have occured, and a gap is needed between groups,
                // calculate and add the gap
                if (previousGroups > 0)
                {
                    // Example: Columns 4 and ColumnGroups 2 give 2 columns per group, so columns 2
                    // and 3 each gain one ColumnGroupGap-ColumnGap.
                    x += previousGroups*(LabelDefinition.ColumnGroupGap - LabelDefinition.ColumnGap);
                }
            }

            // Append left offset for where defined area begins
            return x + LabelDefinition.MarginLeft;
        }

        /// <summary>
        ///     Event that is fires once the label has changed.
        ///  </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLabelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change to any property of the model, whichever it is, resizes the canvas and
            // redraws the whole sheet.
            UpdateLabelProperties();
            this.InvalidateVisual();
        }


        private void UpdateLabelProperties()
        {
            // Nothing to do
            if (LabelDefinition == null) return;

            // Without a paper size, the canvas keeps whatever width and height it had before.
            if (LabelDefinition.PaperSize == null) return;

            // Make sure we show the paper size set
            sheetCanvas.Width = LabelDefinition.GetPaperWidth();
            // Paper width and length become the canvas extent that the Viewbox fits to the
            // control, so label sizes, gaps and margins must be in the same units as the paper.
            sheetCanvas.Height = LabelDefinition.GetPaperLength();
        }
    }
}
