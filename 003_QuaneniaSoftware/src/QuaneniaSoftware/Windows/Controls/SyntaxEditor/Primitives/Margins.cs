using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {

	/// <summary>
	/// A margin that displays word wrap glyphs when soft word wrap is enabled.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class PrinterWordWrapGlyphMargin : TextWordWrapGlyphMarginBase, IPrinterViewMargin {

		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static PrinterWordWrapGlyphMargin() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(PrinterWordWrapGlyphMargin), new FrameworkPropertyMetadata(typeof(PrinterWordWrapGlyphMargin)));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PrinterWordWrapGlyphMargin"/> class.
		/// </summary>
		public PrinterWordWrapGlyphMargin(IPrinterView view) : base(view) {
		}

		/// <summary>
		/// Gets the unique key identifying this object.
		/// </summary>
		/// <value>A unique <see cref="System.String"/> identifying this object.</value>
		string IKeyedObject.Key {
			get { return Constants.PrinterWordWrapGlyphMarginKey; }
		}

		/// <summary>
		/// Gets an <see cref="IEnumerable&lt;Ordering&gt;"/> containing object orderings.
		/// </summary>
		public virtual IEnumerable<Ordering> Orderings { get { return null; } }

		/// <summary>
		/// Gets the placement for the margin.
		/// </summary>
		public virtual PrinterViewMarginPlacement Placement { get { return PrinterViewMarginPlacement.Right; } }
	}
	
	/// <summary>
	/// A margin that displays a document's title on a <see cref="SyntaxEditor"/>.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class PrinterDocumentTitleMargin : Control, IPrinterViewMargin {
		
		// Static readonly dependency properties
		static internal readonly DependencyProperty DocumentTitleProperty = DependencyProperty.Register("DocumentTitle", typeof(string), typeof(PrinterDocumentTitleMargin), new FrameworkPropertyMetadata(null));

		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static PrinterDocumentTitleMargin() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(PrinterDocumentTitleMargin), new FrameworkPropertyMetadata(typeof(PrinterDocumentTitleMargin)));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PrinterDocumentTitleMargin"/> class.
		/// </summary>
		public PrinterDocumentTitleMargin(IPrinterView view) {
			if (view == null) throw new ArgumentNullException("view");
			else if (view.SyntaxEditor == null) return;
			else if (view.SyntaxEditor.PrintSettings == null) return;

			DocumentTitle = view.SyntaxEditor.PrintSettings.DocumentTitle;
		}
		
		/// <summary>
		/// Gets the unique key identifying this object.
		/// </summary>
		/// <value>A unique <see cref="System.String"/> identifying this object.</value>
		string IKeyedObject.Key {
			get { return Constants.PrinterDocumentTitleMarginKey; }
		}

		/// <summary>
		/// Gets or sets the document title.
		/// </summary>
		/// <value>A <see cref="string"/> containing the title.</value>
		public string DocumentTitle {
			get { return (string)GetValue(DocumentTitleProperty); }
			set { SetValue(DocumentTitleProperty, value); }
		}

		/// <summary>
		/// Gets an <see cref="IEnumerable&lt;Ordering&gt;"/> containing object orderings.
		/// </summary>
		public virtual IEnumerable<Ordering> Orderings { get { return null; } }
		
		/// <summary>
		/// Gets the placement for the margin.
		/// </summary>
		public virtual PrinterViewMarginPlacement Placement { get { return PrinterViewMarginPlacement.Top; } }

		/// <summary>
		/// Gets the <see cref="FrameworkElement"/> for the margin.
		/// </summary>
		/// <returns>The <see cref="FrameworkElement"/> for the margin, if available.</returns>
		public FrameworkElement VisualElement { get { return this; } }
		
	}
	
	/// <summary>
	/// A margin that displays a page number on a <see cref="SyntaxEditor"/>.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class PrinterPageNumberMargin : Control, IPrinterViewMargin {
		
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static PrinterPageNumberMargin() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(PrinterPageNumberMargin), new FrameworkPropertyMetadata(typeof(PrinterPageNumberMargin)));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PrinterPageNumberMargin"/> class.
		/// </summary>
		public PrinterPageNumberMargin(IPrinterView view) {
			if (view == null) throw new ArgumentNullException("view");
		}

		/// <summary>
		/// Gets the unique key identifying this object.
		/// </summary>
		/// <value>A unique <see cref="System.String"/> identifying this object.</value>
		string IKeyedObject.Key {
			get { return Constants.PrinterPageNumberMarginKey; }
		}

		/// <summary>
		/// Gets an <see cref="IEnumerable&lt;Ordering&gt;"/> containing object orderings.
		/// </summary>
		public virtual IEnumerable<Ordering> Orderings { get { return null; } }
		
		/// <summary>
		/// Gets the placement for the margin.
		/// </summary>
		public virtual PrinterViewMarginPlacement Placement { get { return PrinterViewMarginPlacement.Bottom; } }

		/// <summary>
		/// Gets the <see cref="FrameworkElement"/> for the margin.
		/// </summary>
		/// <returns>The <see cref="FrameworkElement"/> for the margin, if available.</returns>
		public FrameworkElement VisualElement { get { return this; } }
		
	}
	
	/// <summary>
	/// A margin that displays line numbers when printing.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class PrinterLineNumberMargin : TextLineNumberMarginBase, IPrinterViewMargin {

		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static PrinterLineNumberMargin() {
			DefaultStyleKeyProperty.OverrideMetadata(typeof(PrinterLineNumberMargin), new FrameworkPropertyMetadata(typeof(PrinterLineNumberMargin)));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PrinterLineNumberMargin"/> class.
		/// </summary>
		public PrinterLineNumberMargin(IPrinterView view) : base(view) {
		}

		/// <summary>
		/// Gets the unique key identifying this object.
		/// </summary>
		/// <value>A unique <see cref="System.String"/> identifying this object.</value>
		string IKeyedObject.Key {
			get { return Constants.PrinterLineNumberMarginKey; }
		}

		/// <summary>
		/// Gets an <see cref="IEnumerable&lt;Ordering&gt;"/> containing object orderings.
		/// </summary>
		public virtual IEnumerable<Ordering> Orderings { get { return null; } }
		
		/// <summary>
		/// Gets the placement for the margin.
		/// </summary>
		public virtual PrinterViewMarginPlacement Placement { get { return PrinterViewMarginPlacement.Left; } }
		
	}
	
	/// <summary>
	/// A margin that displays word wrap glyphs when soft word wrap is enabled.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class EditorWordWrapGlyphMargin : TextWordWrapGlyphMarginBase, IEditorViewMargin {

		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static EditorWordWrapGlyphMargin() {
			IsTabStopProperty.OverrideMetadata(typeof(EditorWordWrapGlyphMargin), new FrameworkPropertyMetadata(false));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(EditorWordWrapGlyphMargin), new FrameworkPropertyMetadata(typeof(EditorWordWrapGlyphMargin)));
			FocusableProperty.OverrideMetadata(typeof(EditorWordWrapGlyphMargin), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EditorWordWrapGlyphMargin"/> class.
		/// </summary>
		public EditorWordWrapGlyphMargin(IEditorView view) : base(view) {
		}

		/// <summary>
		/// Gets the unique key identifying this object.
		/// </summary>
		/// <value>A unique <see cref="System.String"/> identifying this object.</value>
		string IKeyedObject.Key {
			get { return Constants.EditorWordWrapGlyphMarginKey; }
		}

		/// <summary>
		/// Gets an <see cref="IEnumerable&lt;Ordering&gt;"/> containing object orderings.
		/// </summary>
		public virtual IEnumerable<Ordering> Orderings { get { return null; } }

		/// <summary>
		/// Gets the placement for the margin.
		/// </summary>
		public virtual EditorViewMarginPlacement Placement { get { return EditorViewMarginPlacement.ScrollableRight; } }
		
	}
	
	/// <summary>
	/// A margin that displays a ruler on a <see cref="SyntaxEditor"/>.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	[TemplatePart(Name = "PART_Presenter", Type = typeof(CustomDrawElement))]
	public class EditorRulerMargin : Control, IEditorViewMargin {
		
		// Private local members
		double characterWidth = 12;			// The character width in the view (pixels)
		double firstVisibleX;			// Instead of scrolling, this control pixel-shifts the ruler marks
		Rect textAreaBounds = Rect.Empty;	// The text area bounds relative to this control
		CustomDrawElement presenter;

		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static EditorRulerMargin() {
			IsTabStopProperty.OverrideMetadata(typeof(EditorRulerMargin), new FrameworkPropertyMetadata(false));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(EditorRulerMargin), new FrameworkPropertyMetadata(typeof(EditorRulerMargin)));
			FocusableProperty.OverrideMetadata(typeof(EditorRulerMargin), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EditorRulerMargin"/> class.
		/// </summary>
		public EditorRulerMargin(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");
			
			view.MarginsDestroyed += OnViewMarginsDestroyed;
			view.TextAreaLayout += OnViewTextAreaLayout;
		}

		/// <summary>
		/// Gets the unique key identifying this object.
		/// </summary>
		/// <value>A unique <see cref="System.String"/> identifying this object.</value>
		string IKeyedObject.Key {
			get { return Constants.EditorRulerMarginKey; }
		}
		
		/// <summary>
		/// Draws the specified <see cref="FormattedText"/>, accounting for right-to-left displays.
		/// </summary>
		/// <param name="drawingContext">A <see cref="DrawingContext"/> that can be used to draw the text.</param>
		/// <param name="flowDirection">A value specifying the text direction.</param>
		/// <param name="formattedText">A <see cref="FormattedText"/> to be drawn.</param>
		/// <param name="origin">The <see cref="Point"/> origin.</param>
		private static void DrawFormattedText(DrawingContext drawingContext, FlowDirection flowDirection, FormattedText formattedText, Point origin) {
			ScaleTransform flipTransform = flowDirection == FlowDirection.RightToLeft ? new ScaleTransform(-1, 1) : null;
			if (formattedText.FlowDirection == FlowDirection.RightToLeft)
				origin.X = -origin.X;
			if (flipTransform != null)
				drawingContext.PushTransform(flipTransform);
			
			drawingContext.DrawText(formattedText, origin);
			
			if (flipTransform != null) drawingContext.Pop();
		}

		/// <summary>
		/// Called when the <see cref="CustomDrawElement"/> requests drawing be performed.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A <see cref="CustomDrawElementCustomDrawEventArgs"/> that contains the event data.</param>
		private void OnCustomDraw(object sender, CustomDrawElementCustomDrawEventArgs e) {
			if (textAreaBounds.IsEmpty) return;
			
			// Determine the starting offsets
			double pixelsXOffset = textAreaBounds.Left;
			int tens = 0;
			double x = -firstVisibleX;
			double lineY;

			while (x < RenderSize.Width - pixelsXOffset) {
				if (x >= 0) {
					// Determine if this is a major (10's) increment, a minor (5's) increment, or a single increment
					lineY = 12;
					if (tens % 10 == 0) {
						lineY = 3;

						// Create the formatted text
						FormattedText formattedText = FormattedTextHelper.CreateFormattedText(
							this, 
							tens.ToString(CultureInfo.CurrentCulture),
							CultureInfo.CurrentCulture, 
							FlowDirection,
							new Typeface(FontFamily, FontStyle, FontWeight, FontStretch), 
							FontSize,
							Foreground
							);

						// Draw the formatted text
						DrawFormattedText(e.DrawingContext, FlowDirection, formattedText, new Point(x + 2 + pixelsXOffset, 1));
					}
					else if (tens % 5 == 0) {
						lineY = 8;
					}
					
					// Draw the line
					e.DrawingContext.DrawLine(
						new Pen(BorderBrush, 1),
						new Point(x + 0.5 + pixelsXOffset, lineY),
						new Point(x + 0.5 + pixelsXOffset, RenderSize.Height)
						);
				}
				tens++;
				x += characterWidth;
			}
		}
		
		/// <summary>
		/// Called when the <see cref="IEditorView"/> is destroyed.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> that contains the event data.</param>
		private void OnViewMarginsDestroyed(object sender, EventArgs e) {
			IEditorView view = (IEditorView)sender;
			view.MarginsDestroyed -= OnViewMarginsDestroyed;
			view.TextAreaLayout -= OnViewTextAreaLayout;
		}
		
		/// <summary>
		/// Called when the <see cref="IEditorView"/> has measured or updated its layout.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">A <see cref="TextViewTextAreaLayoutEventArgs"/> that contains the event data.</param>
		private void OnViewTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e) {
			IEditorView view = (IEditorView)sender;
			
			characterWidth = view.SyntaxEditor.CharacterWidth;

			firstVisibleX = view.FirstVisibleX;
			textAreaBounds = view.VisualElement.TransformToDescendant(this).TransformBounds(view.TextAreaViewportBounds);
			
			// Redraw
			if (presenter != null) {
				if (Visibility == Visibility.Visible) {
					presenter.InvalidateVisual();
				}
			}
		}

		/// <summary>
		/// Called when the visual tree of the control is created.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();
			
			if (presenter != null) {
				presenter.CustomDraw -= OnCustomDraw;
			}

			presenter = GetTemplateChild("PART_Presenter") as CustomDrawElement;

			if (presenter != null) {
				presenter.CustomDraw += OnCustomDraw;
			}
		}

		/// <summary>
		/// Gets an <see cref="IEnumerable&lt;Ordering&gt;"/> containing object orderings.
		/// </summary>
		public virtual IEnumerable<Ordering> Orderings { get { return null; } }
		
		/// <summary>
		/// Gets the placement for the margin.
		/// </summary>
		public virtual EditorViewMarginPlacement Placement { get { return EditorViewMarginPlacement.ScrollableTop; } }

		/// <summary>
		/// Gets the <see cref="FrameworkElement"/> for the margin.
		/// </summary>
		/// <returns>The <see cref="FrameworkElement"/> for the margin, if available.</returns>
		public FrameworkElement VisualElement { get { return this; } }
		
	}

	/// <summary>
	/// A margin that displays line numbers on a <see cref="SyntaxEditor"/>.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class EditorLineNumberMargin : TextLineNumberMarginBase, IEditorViewMargin {

		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static EditorLineNumberMargin() {
			IsTabStopProperty.OverrideMetadata(typeof(EditorLineNumberMargin), new FrameworkPropertyMetadata(false));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(EditorLineNumberMargin), new FrameworkPropertyMetadata(typeof(EditorLineNumberMargin)));
			FocusableProperty.OverrideMetadata(typeof(EditorLineNumberMargin), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EditorLineNumberMargin"/> class.
		/// </summary>
		public EditorLineNumberMargin(IEditorView view) : base(view) {
			Cursor = SyntaxEditor.ArrowCursor;
		}

		/// <summary>
		/// Gets the unique key identifying this object.
		/// </summary>
		/// <value>A unique <see cref="System.String"/> identifying this object.</value>
		string IKeyedObject.Key {
			get { return Constants.EditorLineNumberMarginKey; }
		}
		
		/// <summary>
		/// Called before the <see cref="UIElement.MouseLeftButtonDown"/> event occurs.
		/// </summary>
		/// <param name="e">The event data for the <see cref="UIElement.MouseLeftButtonDown"/> event.</param>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			if (e == null) throw new ArgumentNullException("e");

			base.OnMouseLeftButtonDown(e);
			if (e.Handled) return;

			IEditorView editorView = View as IEditorView;
			if (editorView == null) return;
			
			editorView.StartMouseSelection(e);
		}

		/// <summary>
		/// Gets an <see cref="IEnumerable&lt;Ordering&gt;"/> containing object orderings.
		/// </summary>
		public virtual IEnumerable<Ordering> Orderings { get {
			return new Ordering[] {
				new Ordering(Constants.BreakpointMarginKey, OrderPlacement.Before),
				new Ordering(Constants.EditorIndicatorMarginKey, OrderPlacement.Before)
			};
		} }
		
		/// <summary>
		/// Gets the placement for the margin.
		/// </summary>
		public virtual EditorViewMarginPlacement Placement { get { return EditorViewMarginPlacement.ScrollableLeft; } }
		
	}

	/// <summary>
	/// A margin that displays indicators to the left of text.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class EditorIndicatorMargin : Control, IEditorViewMargin {

		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static EditorIndicatorMargin() {
			IsTabStopProperty.OverrideMetadata(typeof(EditorIndicatorMargin), new FrameworkPropertyMetadata(false));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(EditorIndicatorMargin), new FrameworkPropertyMetadata(typeof(EditorIndicatorMargin)));
			FocusableProperty.OverrideMetadata(typeof(EditorIndicatorMargin), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EditorIndicatorMargin"/> class.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> that the margin is related to.</param>
		public EditorIndicatorMargin(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");
			
			view.MarginsDestroyed += OnViewMarginsDestroyed;
		}

		/// <summary>
		/// Gets the unique key identifying this object.
		/// </summary>
		/// <value>A unique <see cref="System.String"/> identifying this object.</value>
		string IKeyedObject.Key {
			get { return Constants.EditorIndicatorMarginKey; }
		}

		/// <summary>
		/// Called when the <see cref="IEditorView"/> is destroyed.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> that contains the event data.</param>
		private void OnViewMarginsDestroyed(object sender, EventArgs e) {
			IEditorView view = (IEditorView)sender;
			view.MarginsDestroyed -= OnViewMarginsDestroyed;
		}
		
		/// <summary>
		/// Gets an <see cref="IEnumerable&lt;Ordering&gt;"/> containing object orderings.
		/// </summary>
		public virtual IEnumerable<Ordering> Orderings { get {
			return new Ordering[] {
				new Ordering(Constants.BreakpointMarginKey, OrderPlacement.Before),
				new Ordering(Constants.LineNumberMarginKey, OrderPlacement.Before),
				new Ordering(Constants.OutliningMarginKey, OrderPlacement.Before)
			};
		} }
		
		/// <summary>
		/// Gets the placement for the margin.
		/// </summary>
		public virtual EditorViewMarginPlacement Placement { get { return EditorViewMarginPlacement.ScrollableLeft; } }
		
		/// <summary>
		/// Gets the <see cref="FrameworkElement"/> for the margin.
		/// </summary>
		/// <returns>The <see cref="FrameworkElement"/> for the margin, if available.</returns>
		public FrameworkElement VisualElement { get { return this; } }
		
	}

}
