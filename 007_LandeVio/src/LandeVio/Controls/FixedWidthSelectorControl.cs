/*
 * Marks column boundaries over a sample by using the width of one "0" glyph in Arial as the unit
 * for a column. That width is measured once in the constructor. OnApplyTemplate finds the named
 * template parts and hooks their events. A mouse-down on the sample canvas adds a GuideLine
 * snapped to a column edge, and double-clicking a GuideLine removes it. Positions turns each
 * line's Position back into a column index. The ruler canvas is rebuilt on every render, and
 * scrolling forces a re-render so the ruler is redrawn.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;

namespace LandeVio.Controls
{
    [TemplatePart(Name = "PART_SampleContainer", Type = typeof(Canvas))]
    [TemplatePart(Name = "LayoutRoot", Type = typeof(ScrollViewer))]
    [TemplatePart(Name = "PART_Ruler", Type = typeof(Canvas))]
    public sealed class FixedWidthSelectorControl : Control
    {
        public static readonly DependencyProperty RulerBackgroundProperty =
            DependencyProperty.Register("RulerBackground", typeof (Brush), typeof (FixedWidthSelectorControl),
                                        null);

        public static readonly DependencyProperty MarkerColorProperty =
            DependencyProperty.Register("MarkerColor", typeof (Color),
                                        typeof (FixedWidthSelectorControl), null);

        public static readonly DependencyProperty ColumnMarkerColorProperty =
            DependencyProperty.Register("ColumnMarkerColor", typeof (Color),
                                        typeof (FixedWidthSelectorControl),
                                        null);

        public static readonly DependencyProperty TextProperty =
            DependencyProperty.Register("Text", typeof (string), typeof (FixedWidthSelectorControl), null);

        /// <summary>
        /// Fixed to Arial whatever FontFamily the control has, so column widths always follow Arial
        /// metrics.
        /// </summary>
        private readonly Typeface _typeface = new Typeface("Arial");
        /// <summary>
        /// Set only in the constructor from FontSize as it is then; later FontSize changes do not
        /// update it, though ruler labels use the current FontSize.
        /// </summary>
        private readonly double markerWidth;

        private Canvas PART_Ruler;
        /// <summary>
        /// Null until the template supplies PART_SampleContainer; Positions and GuideLines read it
        /// without a null check, so they need the template applied first.
        /// </summary>
        private Canvas _sampleContanier;
        private ScrollViewer _scrollViewer;

        static FixedWidthSelectorControl()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof (FixedWidthSelectorControl),
                                                     new FrameworkPropertyMetadata(typeof (FixedWidthSelectorControl)));
        }


        public FixedWidthSelectorControl()
        {
            FormattedText formattedText = new FormattedText("0", CultureInfo.CurrentCulture, FlowDirection.LeftToRight,
                                                            _typeface, FontSize, new SolidColorBrush(Colors.Black));
            markerWidth = formattedText.WidthIncludingTrailingWhitespace;
        }

        public int[] Positions
        {
            get
            {
                IEnumerable<GuideLine> guideLines = _sampleContanier.Children.OfType<GuideLine>();
                // Integer cast truncates: with markerWidth 7.5, Position 22.5 gives column 3 and
                // 24 also gives 3. Duplicates are kept.
                List<int> positions = guideLines.Select(g => g).Select(g => (int) (g.Position/markerWidth)).ToList();
                // Sorted ascending so callers get columns left to right regardless of the order
                // they were clicked.
                positions.Sort();
                return positions.ToArray();
            }
        }


        public Brush RulerBackground
        {
            get { return (Brush) GetValue(RulerBackgroundProperty); }
            set { SetValue(RulerBackgroundProperty, value); }
        }

        public Color MarkerColor
        {
            get { return (Color) GetValue(MarkerColorProperty); }
            set { SetValue(MarkerColorProperty, value); }
        }

        public Color ColumnMarkerColor
        {
            get { return (Color) GetValue(ColumnMarkerColorProperty); }
            set { SetValue(ColumnMarkerColorProperty, value); }
        }

        public string Text
        {
            get { return (string) GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }

        public IEnumerable<GuideLine> GuideLines
        {
            get
            {
                IEnumerable<GuideLine> guideLines = _sampleContanier.Children.OfType<GuideLine>();
                // A snapshot: lines added or removed later do not appear in the returned
                // collection.
                List<GuideLine> w = guideLines.Select(g => g).ToList();
                return w.AsReadOnly();
            }
        }


        /// <summary>
        /// A missing part leaves its field null; AddMarker and UpdateMarkedCanvas then do nothing,
        /// and no handler is hooked.
        /// </summary>
        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();
            PART_Ruler = GetTemplateChild("PART_Ruler") as Canvas;

            _sampleContanier = GetTemplateChild("PART_SampleContainer") as Canvas;
            if (_sampleContanier != null)
            {
                _sampleContanier.MouseDown += OnSampleCanverMouseDown;
            }

            _scrollViewer = GetTemplateChild("LayoutRoot") as ScrollViewer;
            if (_scrollViewer != null)
            {
                _scrollViewer.ScrollChanged += ScrollChanged;
            }
        }

        private void ScrollChanged(object sender, ScrollChangedEventArgs e)
        {
            // Forces OnRender, which rebuilds the ruler ticks after a scroll.
            InvalidateVisual();
        }


        private void OnSampleCanverMouseDown(object sender, MouseButtonEventArgs e)
        {
            Point p = e.GetPosition(_sampleContanier);

            // Snaps down to the column's left edge: with markerWidth 7.5, a click at X 17 gives
            // floor(2.27)=2, so 15.
            double round = Math.Floor(p.X/markerWidth)*markerWidth;
            AddMarker(new Point(round, p.Y));
        }

        private void AddMarker(Point location)
        {
            if (_sampleContanier == null)
            {
                return;
            }
            var newMarker = new GuideLine(Orientation.Vertical, markerWidth)
                {
                    AllowDrop = false
                };

            var marker = newMarker;
            marker.MouseDoubleClick += RemoveMarker;
            // Starts at the canvas origin; the final place comes from UpdatePosition with the
            // snapped point.
            Canvas.SetTop(marker, 0);


            Canvas.SetLeft(marker, 0);

            int index = _sampleContanier.Children.Add(marker);

            // Keeps the line as tall as the sample canvas, following it when the canvas resizes.
            var binding = new Binding("ActualHeight") {Source = _sampleContanier};

            BindingExpressionBase expressionBase = BindingOperations.SetBinding(marker, HeightProperty, binding);

            marker.UpdatePosition(location);
        }

        private void RemoveMarker(object sender, MouseButtonEventArgs e)
        {
            var marker = sender as GuideLine;
            if (marker == null)
            {
                return;
            }
            // Unhooked before removal so the removed line no longer references this control's
            // handler.
            marker.MouseDoubleClick -= RemoveMarker;
            _sampleContanier.Children.Remove(marker);
        }

        protected override void OnRender(DrawingContext drawingContext)
        {
            base.OnRender(drawingContext);
            // Every render pass clears and rebuilds the ruler, so it always matches the current
            // ActualWidth.
            UpdateMarkedCanvas();
        }

        private void UpdateMarkedCanvas()
        {
            if (PART_Ruler == null)
            {
                return;
            }
            // Clearing first stops ticks from a previous pass accumulating; clipping hides labels
            // that overflow the edge.
            PART_Ruler.Children.Clear();
            PART_Ruler.ClipToBounds = true;

            double markerHeight = PART_Ruler.ActualHeight*0.5;

            double width = PART_Ruler.ActualWidth;

            // Can be fractional: width 100 with markerWidth 7.5 gives 13.33, so ticks run from i=0
            // to 13, the last at 97.5.
            double markerCount = width/markerWidth;

            for (double i = 0; i < markerCount; i++)
            {
                double left = i*markerWidth;
                // Every tenth column gets a tick of half the ruler height plus a number label;
                // others get a quarter-height tick. Both rise from the bottom edge.
                if (i%10 == 0)
                {
                    PART_Ruler.Children.Add(CreateLine(new Point(left, PART_Ruler.ActualHeight),
                                                       new Point(left, PART_Ruler.ActualHeight - markerHeight)));
                    var t = new TextBlock {Text = i.ToString(CultureInfo.CurrentCulture), FontSize = FontSize};
                    // Shifted 2 units right so the label sits beside its tick rather than on it.
                    Canvas.SetLeft(t, left + 2);
                    Canvas.SetTop(t, 0);
                    int index = PART_Ruler.Children.Add(t);
                }
                else
                {
                    PART_Ruler.Children.Add(CreateLine(new Point(left, PART_Ruler.ActualHeight),
                                                       new Point(left, PART_Ruler.ActualHeight - markerHeight*0.5)));
                }
            }
        }

        /// <summary>
        /// The brush is built from MarkerColor when the line is created, so a colour change shows
        /// at the next render.
        /// </summary>
        private Line CreateLine(Point start, Point end)
        {
            var line = new Line
                {
                    SnapsToDevicePixels = true,
                    Stroke = new SolidColorBrush(MarkerColor),
                    StrokeThickness = 1,
                    X1 = start.X,
                    Y1 = start.Y,
                    X2 = end.X,
                    Y2 = end.Y,
                };

            // Aliased edges together with device-pixel snapping keep the 1-unit ticks sharp rather
            // than blurred across pixels.
            line.SetValue(RenderOptions.EdgeModeProperty, EdgeMode.Aliased);

            return line;
        }
    }
}
