namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
	using System;
	using System.Globalization;
	using System.Windows;
	using System.Windows.Automation.Peers;
	using System.Windows.Controls;
	using System.Windows.Media;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
	using QuaneniaSoftware.Text;

	/// <summary>
	/// Represents the base class for a custom-rendered margin that displays line numbers.  This class is abstract.
	/// </summary>
	[TemplatePart(Name = PART_Presenter, Type = typeof(CustomDrawElement))]
	public abstract class TextLineNumberMarginBase : Control {

		private const string PART_Presenter	= "PART_Presenter";

		private CustomDrawElement presenter;
		private ITextView view;

		/// <summary>
		/// Initializes a new instance of the TextLineNumberMarginBase class.
		/// </summary>
		/// <param name="view">The view to which the margin applies.</param>
		protected TextLineNumberMarginBase(ITextView view) : base() {
			// Validate the view
			if (view == null) throw new ArgumentNullException("view");
			
			// Store a reference to the view
			this.view = view;

			// Attach events
			view.MarginsDestroyed += OnViewMarginsDestroyed;
			view.TextAreaLayout += OnViewTextAreaLayout;
		}

		/// <summary>
		/// Occurs when the associated margin should perform a custom draw.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A CustomDrawEventArgs that contains the event data.</param>
		private void OnCustomDraw(object sender, CustomDrawElementCustomDrawEventArgs e) {
			this.DrawLineNumbers(e.DrawingContext);
		}

		/// <summary>
		/// Occurs when the view margins are destroyed.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">An EventArgs that contains the event data.</param>
		private void OnViewMarginsDestroyed(object sender, EventArgs e) {
			// Detach events
			view.MarginsDestroyed -= OnViewMarginsDestroyed;
			view.TextAreaLayout -= OnViewTextAreaLayout;
		}

		/// <summary>
		/// Occurs when the text area layout changes.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A TextViewTextAreaLayoutEventArgs that contains the event data.</param>
		private void OnViewTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e) {
			if (presenter == null)
				return;

			if (this.Visibility != Visibility.Visible)
				return;

			// Update the minimum size of the margin
			int lineDigits = view.CurrentSnapshot.Lines.Count.ToString(CultureInfo.CurrentCulture).Length;
			Typeface typeface = new Typeface(this.FontFamily, this.FontStyle, this.FontWeight, this.FontStretch);
			double fontSize = this.FontSize;
			FormattedText formattedText = FormattedTextHelper.CreateFormattedText(this, new string('0', lineDigits), CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, fontSize, this.Foreground);
			double minWidth = Math.Ceiling(formattedText.WidthIncludingTrailingWhitespace);
			if (presenter.MinWidth != minWidth)
				presenter.MinWidth = minWidth;
			
			// Redraw the margin
			presenter.InvalidateVisual();
		}

		/// <summary>
		/// Renders the line numbers margin.
		/// </summary>
		/// <param name="drawingContext">The DrawingContext to use.</param>
		private void DrawLineNumbers(DrawingContext drawingContext) {
			if (drawingContext == null)
				return;

			// Determine the value of the baseline of the first visible line
			Nullable<Point> firstViewLineTopLeft = null;
			double firstBaseline = double.NaN;
			ITextViewLineCollection viewLines = view.VisibleViewLines;
			Typeface typeface = new Typeface(this.FontFamily, this.FontStyle, this.FontWeight, this.FontStretch);
			double fontSize = this.FontSize;

			// Enumerate the visible view lines
			foreach (ITextViewLine viewLine in viewLines) {
				// Skip if the view line is not the first
				if (viewLine.WordWrapIndex != 0)
					continue;

				// Create the formatted text to render the line number
				string lineNumber = (view.OffsetToPosition(viewLine.TextRange.StartOffset).Line + 1).ToString(CultureInfo.CurrentCulture);
				FormattedText formattedText = FormattedTextHelper.CreateFormattedText(this, lineNumber, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, fontSize, this.Foreground);

				// Check if we don't yet have a start position
				if (double.IsNaN(firstBaseline)) {
					// Convert the top left into our element's coordinate system
					firstViewLineTopLeft = view.TransformFromTextArea(new Point(0, 0));
					firstViewLineTopLeft = BindingFactory.GetTransformToDescendant(view.VisualElement, presenter).Transform(firstViewLineTopLeft.Value);

					// Cache the baseline of the first formatted text line
					firstBaseline = formattedText.Baseline;
				}

				// Draw the line number
				double x = presenter.RenderSize.Width - formattedText.WidthIncludingTrailingWhitespace;
				double y = firstViewLineTopLeft.Value.Y + viewLine.Bounds.Top + viewLine.Baseline - firstBaseline;
				drawingContext.DrawText(formattedText, new Point(x, y));
			}
		}

		/// <summary>
		/// Called when the template has been applied.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();

			if (presenter != null)
				presenter.CustomDraw -= OnCustomDraw;

			presenter = this.GetTemplateChild(PART_Presenter) as CustomDrawElement;

			if (presenter != null)
				presenter.CustomDraw += OnCustomDraw;
		}

		/// <summary>
		/// Gets the view to which the margin applies.
		/// </summary>
		protected ITextView View { get { return view; } }

		/// <summary>
		/// Gets the UIElement that the margin styles.
		/// </summary>
		public FrameworkElement VisualElement { get { return this; } }
	}
}
