/*
 * Draws a measuring ruler in centimetres or inches into a Canvas template part and moves a marker
 * line along it. When the canvas exists and Scale is at least 0.1, a render clears the canvas,
 * rebuilds the ticks and labels from the current size, Scale and Units, and sets MaxValue to the
 * visible length in unscaled units. It then adds a fresh value bar. CurrentValue changes clamp the
 * value to 0..MaxValue and shift that bar by value times Scale. Scale changes resize the control
 * from SizeValue and request a redraw, and pressing then dragging the mouse starts a drag-and-drop
 * carrying a LineGeometry.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using LandeVio.Core;
using LandeVio.Core.Helpers;

namespace LandeVio.Controls
{
	/// <summary>
	/// The control's template must supply a Canvas named PART_Ruler; without it, every drawing
	/// method and the value bar silently do nothing.
	/// </summary>
	[TemplatePart(Name = "PART_Ruler", Type = typeof (Canvas))]
	public sealed class RulerControl : Control
	{
		/// <summary>
		/// Marker line for CurrentValue; it is set to null whenever the ruler clears the canvas and
		/// is recreated after each ruler drawing, so SetValuePoint skips updates while it is null.
		/// </summary>
		private Line _valuebar;
		/// <summary>
		/// Template Canvas that receives all ticks, labels and the value bar; it stays null until
		/// OnApplyTemplate finds PART_Ruler.
		/// </summary>
		private Canvas _canvas;
		/// <summary>
		/// Position of the last mouse press; a non-null value while the left button is held is what
		/// lets OnMouseMove start a drag.
		/// </summary>
		private Point? _startPoint;

		/// <summary>
		/// Scale multiplies every tick, label and value-bar position, so 2 draws each unit twice as
		/// far apart.
		/// </summary>
		public static readonly DependencyProperty ScaleProperty;
		public static readonly DependencyProperty OrientationProperty;
		/// <summary>
		/// Defaults to Double.MinValue; setting it goes through OnCurrentValueChanged, which clamps
		/// before moving the bar.
		/// </summary>
		public static readonly DependencyProperty CurrentValueProperty;
		/// <summary>
		/// Unscaled length of the ruler, read only by OnScaleChanged to size the control along its
		/// orientation.
		/// </summary>
		public static readonly DependencyProperty SizeValueProperty;
		/// <summary>
		/// Defaults to NaN, and comparisons with NaN are false, so CurrentValue has no upper clamp
		/// until a ruler drawing assigns ActualWidth or ActualHeight divided by Scale.
		/// </summary>
		public static readonly DependencyProperty MaxValueProperty;
		public static readonly DependencyProperty UnitsProperty;
		public static readonly DependencyProperty RulerBackgroundProperty;
		public static readonly DependencyProperty MarkerColorProperty;
		public static readonly DependencyProperty ValueBarColorProperty;

		static RulerControl()
		{
			ScaleProperty = DependencyProperty.Register("Scale", typeof(double), typeof(RulerControl),
				new UIPropertyMetadata(1.0,new PropertyChangedCallback(OnScaleChanged)));
			OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(RulerControl),
													  new UIPropertyMetadata(Orientation.Horizontal));
			CurrentValueProperty = DependencyProperty.Register("CurrentValue", typeof(double), typeof(RulerControl),
															new PropertyMetadata(Double.MinValue,new PropertyChangedCallback(OnCurrentValuePropertyChanged)));
			SizeValueProperty = DependencyProperty.Register("SizeValue", typeof(double), typeof(RulerControl),
												new PropertyMetadata((double)0));
			MaxValueProperty = DependencyProperty.Register("MaxValue", typeof(double), typeof(RulerControl),
												new PropertyMetadata(Double.NaN));
			UnitsProperty = DependencyProperty.Register("Units", typeof(Unit), typeof(RulerControl),
												new UIPropertyMetadata(Unit.Inch, OnUnitsChange));
			RulerBackgroundProperty = DependencyProperty.Register("RulerBackground", typeof(Brush), typeof(RulerControl), null);
			MarkerColorProperty = DependencyProperty.Register("MarkerColor", typeof(System.Windows.Media.Color), typeof(RulerControl), null);
			ValueBarColorProperty = DependencyProperty.Register("ValueBarColor", typeof(System.Windows.Media.Color), typeof(RulerControl), null);

			// Points the default style key at this type so the theme style and its PART_Ruler
			// template are applied.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(RulerControl),
				           new FrameworkPropertyMetadata(typeof(RulerControl)));
		}

		/// <summary>
		/// Reacts to a unit change by invalidating the visual, so OnRender rebuilds the ticks with
		/// centimetre or inch spacing; a value that is not a Unit falls back to Inch.
		/// </summary>
		private static void OnUnitsChange(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var ruler = d as RulerControl;
			if (ruler == null)
				return;
			ruler.Units = e.NewValue is Unit ? (Unit)e.NewValue : Unit.Inch;
			ruler.InvalidateVisual();
		}

		public double Scale
		{
			get { return (double)GetValue(ScaleProperty); }
			set { SetValue(ScaleProperty, value); }
		}

		public Orientation Orientation
		{
			get { return (Orientation)GetValue(OrientationProperty); }
			set { SetValue(OrientationProperty, value); }
		}

		public double CurrentValue
		{
			get { return (double)GetValue(CurrentValueProperty); }
			set { SetValue(CurrentValueProperty, value); }
		}

		public double SizeValue
		{
			get { return (double)GetValue(SizeValueProperty); }
			set { SetValue(SizeValueProperty, value); }
		}

		public double MaxValue
		{
			get { return (double)GetValue(MaxValueProperty); }
			set { SetValue(MaxValueProperty, value); }
		}

		public Unit Units
		{
			get { return (Unit)GetValue(UnitsProperty); }
			set { SetValue(UnitsProperty, value); }
		}

		public Brush RulerBackground
		{
  			get { return (Brush)GetValue(RulerBackgroundProperty); }
            set { SetValue(RulerBackgroundProperty, value); }
		}

        public System.Windows.Media.Color MarkerColor
		{
			get { return (System.Windows.Media.Color)GetValue(MarkerColorProperty); }
			set { SetValue(MarkerColorProperty, value); }
        }

        public System.Windows.Media.Color ValueBarColor
        {
            get { return (System.Windows.Media.Color)GetValue(ValueBarColorProperty); }
            set { SetValue(ValueBarColorProperty, value); }
        }

		/// <summary>
		/// Ignores scales below 0.1, which is the same threshold at which the ruler drawings
		/// return. Otherwise it sets the length along the orientation to SizeValue times the scale,
		/// never less than SizeValue. Example: SizeValue 500 with Scale 2 gives 1000, and Scale 0.5
		/// is raised to 1, giving 500.
		/// </summary>
		private static void OnScaleChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var ruler = d as RulerControl;
			if (ruler == null)
				return;
			var val = (double) e.NewValue;
			if (val < 0.1)
				return;
            var newscale = (double)e.NewValue;
            if (newscale <= 1)
                newscale = 1;
			if (ruler.Orientation == Orientation.Vertical)
				ruler.Height = ruler.SizeValue * newscale;
			else
				ruler.Width = ruler.SizeValue * newscale;
			ruler.InvalidateVisual();
		}

		/// <summary>
		/// Captures the canvas once the template is applied; renders before this point draw
		/// nothing.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			_canvas = GetTemplateChild("PART_Ruler") as Canvas;
		}

		/// <summary>
		/// The ruler must be drawn before the value bar, because drawing the ruler clears the
		/// canvas and nulls _valuebar; the reverse order would wipe out the new bar.
		/// </summary>
		protected override void OnRender(DrawingContext drawingContext)
		{
			base.OnRender(drawingContext);
			if (Orientation == Orientation.Horizontal)
                DrawHorizontalRuler();                
            else
                DrawVerticalRuler();
            DrawValueBar();
		}


		private static void OnCurrentValuePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			var ruler = d as RulerControl;
            if (ruler != null)
                ruler.OnCurrentValueChanged(e);
		}

        /// <summary>
        /// Clamps to the range 0..MaxValue before positioning the bar. Example: with MaxValue 400,
        /// a value of 500 becomes 400 and a value of -3 becomes 0.
        /// </summary>
        private void OnCurrentValueChanged(DependencyPropertyChangedEventArgs e)
		{
			double val = (double)e.NewValue;
			if (val > MaxValue)
				val = MaxValue;
			else if (val < 0)
				val = 0;
            SetValuePoint(val);
        }

		/// <summary>
		/// Preview fires before child elements handle the press, so the start point is recorded
		/// even when a child of the control is clicked.
		/// </summary>
		protected override void OnPreviewMouseDown(System.Windows.Input.MouseButtonEventArgs e)
		{
			base.OnPreviewMouseDown(e);
			_startPoint = e.GetPosition(this);
		}

		/// <summary>
		/// Releasing the left button clears the pending start point. While the button is held, any
		/// move starts DoDragDrop, which blocks until the drop completes, and marks the event
		/// handled.
		/// </summary>
		protected override void OnMouseMove(System.Windows.Input.MouseEventArgs e)
		{
			base.OnMouseMove(e);

			if (e.LeftButton != MouseButtonState.Pressed)
				_startPoint = null;

			if (_startPoint != null)
			{
				var geo = new LineGeometry();
				DragDropEffects effect = DragDrop.DoDragDrop(this, geo, DragDropEffects.Copy);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Converts an unscaled value into a canvas offset along the ruler. Example: with Scale 2,
		/// a value of 100 places the bar at Canvas.Left 200 on a horizontal ruler, or at Canvas.Top
		/// 200 on a vertical one.
		/// </summary>
		private void SetValuePoint(double value)
		{
			if (_valuebar == null)
				return;
			_valuebar.SetValue(Orientation == Orientation.Horizontal ? Canvas.LeftProperty : Canvas.TopProperty,
							   value * Scale);
		}

	    /// <summary>
	    /// Builds one 1-pixel tick in MarkerColor; device-pixel snapping and aliased edges keep
	    /// thin ticks sharp rather than blurred across two pixels.
	    /// </summary>
	    private Line AddLine(Point point1, Point point2)
	    {
	        var outputLine = new Line
	                         {
	                             SnapsToDevicePixels = true,
	                             Stroke = new SolidColorBrush(MarkerColor),
	                             StrokeThickness = 1,
	                             X1 = point1.X,
	                             Y1 = point1.Y,
	                             X2 = point2.X,
	                             Y2 = point2.Y
	                         };
            outputLine.SetValue(RenderOptions.EdgeModeProperty, EdgeMode.Aliased);
	        return outputLine;
	    }

        /// <summary>
        /// Creates a new bar that spans the full cross-axis of the control, its full height when
        /// horizontal and full width when vertical, starting at the canvas origin; SetValuePoint
        /// moves it along the ruler through Canvas.Left or Canvas.Top.
        /// </summary>
        private void DrawValueBar()
        {
            if (_canvas == null)
                return;
            _valuebar = new Line
                        {
                            Name = "PART_Valuebar",
                            SnapsToDevicePixels = true,
                            StrokeThickness = 1,
                            Stroke = new SolidColorBrush(ValueBarColor),
                            X1 = 0,
                            Y1 = 0
                        };
            if (Orientation == Orientation.Horizontal)
            {
                _valuebar.X2 = 0;
                _valuebar.Y2 = ActualHeight;
            }
            else
            {
                _valuebar.X2 = ActualWidth;
                _valuebar.Y2 = 0;

            }
            _canvas.Children.Add(_valuebar);
		}

        /// <summary>
        /// Draws the vertical ruler, with ticks running from the left edge and labels
        /// right-aligned.
        /// </summary>
        private void DrawVerticalRuler()
        {
            if (_canvas == null)
                return;
			if (Scale < 0.1)
				return;
            // Clearing the canvas removes the old value bar too, which is why _valuebar is reset
            // to null here. ClipToBounds hides the ticks of the last partial unit, which run past
            // the edge.
            _canvas.Children.Clear();
            _canvas.ClipToBounds = true;
            _valuebar = null;
            // A whole-unit tick is three quarters of the control's width; the shorter ticks are
            // fractions of this length.
            double lineHeight = (ActualWidth*3)/4;
            double maxLength = ActualHeight;

			// noOfLines is the control's length converted to cm or inches and then divided by
			// Scale. Example: if the height converts to 10 inches and Scale is 2, there are 5
			// units, so labels 0 to 4 are placed 2 screen inches apart.
			double noOfLines = Units == Unit.Cm ? maxLength.DipToCm() : maxLength.DipToInch();

			noOfLines /= Scale;
			// MaxValue is kept in unscaled DIPs, so CurrentValue times Scale lands on the screen
			// position.
			MaxValue = ActualHeight / Scale;
			// i counts whole units and runs past a fractional bound: with noOfLines 5.3, the loop
			// draws units 0 through 5.
			for (double i = 0; i < noOfLines; i++)
            {
                double height;
                if (Units == Unit.Cm)
                {
                    height = i.CmToDip()*Scale;
                    if (i < noOfLines)
					{
						// Draws the millimetre ticks at half length, skipping j = 5 because the
						// half-centimetre tick is drawn longer below. GetTickStep thins them out:
						// step 1 draws 1-4 and 6-9, step 2 draws 1, 3, 7 and 9, step 5 draws 1 and
						// 6, and step 10 draws only 1.
						for (int j = 1; j <= 9; j += GetTickStep(Scale))
						{
							if(j==5)
								continue;
                            var hloc = (i + 0.1 * j).CmToDip() * Scale;
                            _canvas.Children.Add(AddLine(new Point(0, hloc), new Point(lineHeight / 2, hloc)));
                        }
                        var hloc1 = (i + 0.5).CmToDip() * Scale;
                        _canvas.Children.Add(AddLine(new Point(0, hloc1), new Point(((lineHeight * 3) / 4), hloc1)));
                    }
                }
                else
                {
                    height = i.InchToDip() * Scale;
                    if (i < noOfLines)
                    {
						// Inch subdivisions are sixteenths, and their length depends on rank. Odd
						// sixteenths are a third of lineHeight and appear only when Scale is above
						// 0.5. Eighths are half length and quarters two-thirds, both when Scale is
						// at least 0.3. The half-inch tick is three quarters and is always drawn,
						// taking the place of the 8/16 position.
						if(Scale>0.5)
						{
                            double hloc = (i + 1.0/16.0).InchToDip() * Scale;
                            _canvas.Children.Add(AddLine(new Point(0, hloc), new Point(lineHeight / 3, hloc)));
                        }
						if (Scale >= 0.3)
						{
                            double hloc = (i + 2.0/16.0).InchToDip() * Scale;
                            _canvas.Children.Add(AddLine(new Point(0, hloc), new Point(lineHeight / 2, hloc)));
                        }
						if (Scale > 0.5)
						{
							double hloc = (i +3.0/16.0).InchToDip() * Scale;
                            _canvas.Children.Add(AddLine(new Point(0, hloc), new Point(lineHeight / 3, hloc)));
                        }
						if (Scale >= 0.3)
						{
                            double hloc = (i + 4.0/16.0).InchToDip() * Scale;
                            _canvas.Children.Add(AddLine(new Point(0, hloc), new Point((lineHeight*2)/3, hloc)));
                        }
						if (Scale > 0.5)
						{
                            double hloc = (i + 5.0/16.0).InchToDip() * Scale;
                            _canvas.Children.Add(AddLine(new Point(0, hloc), new Point(lineHeight / 3, hloc)));
                        }
                        if (Scale >= 0.3)
						{
                            double hloc = (i + 6.0/16.0).InchToDip() * Scale;
                            _canvas.Children.Add(AddLine(new Point(0, hloc), new Point(lineHeight / 2, hloc)));
                        }
						if (Scale > 0.5)
						{
                            double hloc = (i + 7.0/16.0).InchToDip() * Scale;
                            _canvas.Children.Add(AddLine(new Point(0, hloc), new Point(lineHeight / 3, hloc)));
                        }

                        var hloc1 = (i + 0.5).InchToDip() * Scale;
                        _canvas.Children.Add(AddLine(new Point(0, hloc1), new Point(((lineHeight * 3) / 4), hloc1)));

						if (Scale > 0.5)
						{
                            double hloc = (i + 9.0/16.0).InchToDip() * Scale;
                            _canvas.Children.Add(AddLine(new Point(0, hloc), new Point(lineHeight / 3, hloc)));
                        }
						if (Scale >= 0.3)
						{
                            double hloc = (i + 10.0/16.0).InchToDip() * Scale;
                            _canvas.Children.Add(AddLine(new Point(0, hloc), new Point(lineHeight / 2, hloc)));
                        }
						if (Scale > 0.5)
						{
                            double hloc = (i + 11.0/16.0).InchToDip() * Scale;
                            _canvas.Children.Add(AddLine(new Point(0, hloc), new Point(lineHeight / 3, hloc)));
                        }
						if (Scale >= 0.3)
						{
                            double hloc = (i + 12.0/16.0).InchToDip() * Scale;
                            _canvas.Children.Add(AddLine(new Point(0, hloc), new Point((lineHeight*2)/3, hloc)));
                        }
						if (Scale > 0.5)
						{
                            double hloc = (i + 13.0/16.0).InchToDip() * Scale;
                            _canvas.Children.Add(AddLine(new Point(0, hloc), new Point(lineHeight / 3, hloc)));
                        }
						if (Scale >= 0.3)
						{
                            double hloc = (i + 14.0/16.0).InchToDip() * Scale;
                            _canvas.Children.Add(AddLine(new Point(0, hloc), new Point(lineHeight / 2, hloc)));
                        }
						if (Scale > 0.5)
						{
                            double hloc = (i + 15.0/16.0).InchToDip() * Scale;
                            _canvas.Children.Add(AddLine(new Point(0, hloc), new Point(lineHeight / 3, hloc)));
                        }
                    }
                }
                // The whole-unit tick at full lineHeight is drawn for every unit, including 0 at
                // the origin.
                _canvas.Children.Add(AddLine(new Point(0, height), new Point(lineHeight, height)));
                if (i < noOfLines)
                {
                    // Each label shows the unit number in the current culture and copies the
                    // control's font and foreground, so styling the control styles the labels.
                    var label = new TextBlock
                                {
                                    Text = i.ToString(CultureInfo.CurrentCulture),
                                    FontFamily = FontFamily,
                                    FontSize = FontSize,
                                    FontStyle = FontStyle,
                                    FontWeight = FontWeight,
                                    Foreground = Foreground,
                                    TextAlignment = TextAlignment.Left,
                                    SnapsToDevicePixels = true
                                };
                    // Right offset 2 places the label against the right edge, and its top is
                    // aligned with the unit tick.
                    Canvas.SetRight(label, 2);
                    Canvas.SetTop(label, height);
                    _canvas.Children.Add(label);
                }
            }
        }

        /// <summary>
        /// Draws the horizontal ruler with the same steps as the vertical one, but with ticks
        /// hanging down from the top edge and labels along the bottom.
        /// </summary>
        private void DrawHorizontalRuler()
        {
			if (_canvas == null)
				return;
			if (Scale < 0.1)
				return;
			_canvas.Children.Clear();
			_canvas.ClipToBounds = true;
			_valuebar = null;
			// A whole-unit tick is three quarters of the control's height; MaxValue below uses the
			// width, so horizontal CurrentValue is measured across the width.
			double lineHeight = (ActualHeight*3)/4;
			double maxLength = ActualWidth;

			double noOfLines = Units == Unit.Cm ? maxLength.DipToCm() : maxLength.DipToInch();

			noOfLines /= Scale;
			MaxValue = ActualWidth/Scale;
			for (double i = 0; i < noOfLines; i++)
			{
				double width;
				if (Units == Unit.Cm)
				{
					width = i.CmToDip()*Scale;
					if (i < noOfLines)
					{
						// Uses the same millimetre thinning as the vertical ruler: j = 5 is
						// skipped, and the step from GetTickStep decides which tenths appear.
						for (int j = 1; j <= 9; j += GetTickStep(Scale))
						{
							if (j == 5)
								continue;
							var wloc = (i + 0.1*j).CmToDip()*Scale;
							_canvas.Children.Add(AddLine(new Point(wloc, 0), new Point(wloc, lineHeight/2)));
						}
						var wloc1 = (i + 0.5).CmToDip() * Scale;
                        _canvas.Children.Add(AddLine(new Point(wloc1, 0), new Point(wloc1, (lineHeight * 3) / 4)));
					}
				}
				else
				{
					width = i.InchToDip()*Scale;
					if (i < noOfLines)
					{
						// Uses the same sixteenth-inch ranking as the vertical ruler: odd
						// sixteenths need Scale above 0.5, eighths and quarters need at least 0.3,
						// and the half-inch tick is always drawn.
						if (Scale > 0.5)
						{
							var wloc = (i + 1.0/16.0).InchToDip()*Scale;
							_canvas.Children.Add(AddLine(new Point(wloc, 0), new Point(wloc, lineHeight/3)));
						}
						if (Scale >= 0.3)
						{
							var wloc = (i + 2.0/16.0).InchToDip()*Scale;
							_canvas.Children.Add(AddLine(new Point(wloc, 0), new Point(wloc, lineHeight/2)));
						}
						if (Scale > 0.5)
						{
							var wloc = (i + 3.0/16.0).InchToDip()*Scale;
							_canvas.Children.Add(AddLine(new Point(wloc, 0), new Point(wloc, lineHeight/3)));
						}
						if (Scale >= 0.3)
						{
							var wloc = (i + 4.0/16.0).InchToDip()*Scale;
							_canvas.Children.Add(AddLine(new Point(wloc, 0), new Point(wloc, (lineHeight*2)/3)));
						}
						if (Scale > 0.5)
						{
							var wloc = (i + 5.0/16.0).InchToDip()*Scale;
							_canvas.Children.Add(AddLine(new Point(wloc, 0), new Point(wloc, lineHeight/3)));
						}
						if (Scale >= 0.3)
						{
							var wloc = (i + 6.0/16.0).InchToDip()*Scale;
							_canvas.Children.Add(AddLine(new Point(wloc, 0), new Point(wloc, lineHeight/2)));
						}
						if (Scale > 0.5)
						{
							var wloc = (i + 7.0/16.0).InchToDip()*Scale;
							_canvas.Children.Add(AddLine(new Point(wloc, 0), new Point(wloc, lineHeight/3)));
						}

						var wloc1 = (i + 0.5).InchToDip() * Scale;
                        _canvas.Children.Add(AddLine(new Point(wloc1, 0), new Point(wloc1, (lineHeight * 3) / 4)));

						if (Scale > 0.5)
						{
							var wloc = (i + 9.0/16.0).InchToDip()*Scale;
							_canvas.Children.Add(AddLine(new Point(wloc, 0), new Point(wloc, lineHeight/3)));
						}
						if (Scale >= 0.3)
						{
							var wloc = (i + 10.0/16.0).InchToDip()*Scale;
							_canvas.Children.Add(AddLine(new Point(wloc, 0), new Point(wloc, lineHeight/2)));
						}
						if (Scale > 0.5)
						{
							var wloc = (i + 11.0/16.0).InchToDip()*Scale;
							_canvas.Children.Add(AddLine(new Point(wloc, 0), new Point(wloc, lineHeight/3)));
						}
						if (Scale >= 0.3)
						{
							var wloc = (i + 12.0/16.0).InchToDip()*Scale;
							_canvas.Children.Add(AddLine(new Point(wloc, 0), new Point(wloc, (lineHeight*2)/3)));
						}
						if (Scale > 0.5)
						{
							var wloc = (i + 13.0/16.0).InchToDip()*Scale;
							_canvas.Children.Add(AddLine(new Point(wloc, 0), new Point(wloc, lineHeight/3)));
						}
						if (Scale >= 0.3)
						{
							var wloc = (i + 14.0/16.0).InchToDip()*Scale;
							_canvas.Children.Add(AddLine(new Point(wloc, 0), new Point(wloc, lineHeight/2)));
						}
						if (Scale > 0.5)
						{
							var wloc = (i + 15.0/16.0).InchToDip()*Scale;
							_canvas.Children.Add(AddLine(new Point(wloc, 0), new Point(wloc, lineHeight/3)));
						}
					}
				}

				_canvas.Children.Add(AddLine(new Point(width, 0), new Point(width, lineHeight)));
				if (i < noOfLines)
				{
					var label = new TextBlock
								{
									Text = i.ToString(CultureInfo.CurrentCulture),
									FontFamily = FontFamily,
									FontSize = FontSize,
									FontStyle = FontStyle,
									FontWeight = FontWeight,
									Foreground = Foreground,
									TextAlignment = TextAlignment.Left,
									SnapsToDevicePixels = true
								};
					// The label sits 2 DIPs to the right of its unit tick and is anchored to the
					// bottom edge, clear of the ticks hanging from the top.
					Canvas.SetLeft(label, width + 2);
					Canvas.SetBottom(label, 0);
					_canvas.Children.Add(label);
				}
			}
        }

        /// <summary>
        /// Maps a scale to the step between millimetre ticks, so fewer ticks are drawn as they
        /// crowd together. Scale above 0.5 gives 1, above 0.3 gives 2, above 0.2 gives 5, and
        /// anything lower gives 10. Example: Scale 0.25 gives a step of 5.
        /// </summary>
        private static int GetTickStep(double scale)
        {
            if (scale > 0.5)
                return 1;
            if (scale > 0.3)
                return 2;
            if (scale > 0.2)
                return 5;
            return 10;
        }
    }
}
