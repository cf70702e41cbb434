namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives
{
	// Using Directives
	using QuaneniaSoftware.Text.Undo;
	using QuaneniaSoftware.Text.Utility;
	using QuaneniaSoftware.Windows.Controls;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;
	using System.Linq;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Controls.Primitives;
	using System.Windows.Input;
	using System.Windows.Media;

	/// <summary>
	/// Represents a control that displays text change and selection information within a <see cref="SyntaxEditor"/> view.
	/// </summary>
	[TemplatePart(Name = "PART_Presenter", Type = typeof(CustomDrawElement))]
	[DesignTimeVisible(false)]
	public class EditorSelectionMargin : Control, IEditorViewMargin
	{
		/// <summary>Identifies the <see cref="SavedChangesMarkBrush"/> dependency property.</summary>
		public static readonly DependencyProperty SavedChangesMarkBrushProperty = DependencyProperty.Register("SavedChangesMarkBrush", typeof(Brush), typeof(EditorSelectionMargin), (PropertyMetadata)new FrameworkPropertyMetadata((object)BindingFactory.CreateSolidColorBrush(new Color?(Color.FromArgb(byte.MaxValue, 108, 226, 108)))));
		/// <summary>Identifies the <see cref="UnsavedChangesMarkBrush"/> dependency property.</summary>
		public static readonly DependencyProperty UnsavedChangesMarkBrushProperty = DependencyProperty.Register("UnsavedChangesMarkBrush", typeof(Brush), typeof(EditorSelectionMargin), (PropertyMetadata)new FrameworkPropertyMetadata((object)BindingFactory.CreateSolidColorBrush(new Color?(Color.FromArgb(byte.MaxValue, byte.MaxValue, 238, 98)))));

		// The custom draw element for displaying the margin
		private CustomDrawElement presenter;

		// The view associated with this margin
		private IEditorView editorView;

		/// <summary>
		/// Initializes the <see cref="EditorSelectionMargin"/> type.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static EditorSelectionMargin()
		{
			Control.IsTabStopProperty.OverrideMetadata(typeof(EditorSelectionMargin), (PropertyMetadata)new FrameworkPropertyMetadata((object)false));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(EditorSelectionMargin), (PropertyMetadata)new FrameworkPropertyMetadata((object)typeof(EditorSelectionMargin)));
			UIElement.FocusableProperty.OverrideMetadata(typeof(EditorSelectionMargin), (PropertyMetadata)new FrameworkPropertyMetadata((object)false));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EditorSelectionMargin"/> class.
		/// </summary>
		/// <param name="view">The <see cref="IEditorView"/> instance that this margin is being associated with.</param>
		public EditorSelectionMargin(IEditorView view)
		{
			if (view == null)
				throw new ArgumentNullException("view");
			this.editorView = view;
			this.Cursor = SyntaxEditor.GetTextCursor();
			view.MarginsDestroyed += new EventHandler(this.OnViewMarginsDestroyed);
			view.TextAreaLayout += new EventHandler<TextViewTextAreaLayoutEventArgs>(this.OnViewTextAreaLayout);
		}

		/// <summary>
		/// Gets the key for the object.
		/// </summary>
		/// <value>A string representing the key for the object.</value>
		string QuaneniaSoftware.Text.Utility.IKeyedObject.Key
		{
			get
			{
				return PredefinedViewMargin.SelectionMarginKey;
			}
		}

		/// <summary>
		/// Handles the <see cref="CustomDrawElement.CustomDraw"/> routed event.
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">The <see cref="CustomDrawElementCustomDrawEventArgs"/> instance containing the event data.</param>
		private void OnCustomDraw(object sender, CustomDrawElementCustomDrawEventArgs e)
		{
			this.OnRender(((CustomDrawEventArgs<CustomDrawElement>)e).DrawingContext);
		}

		/// <summary>
		/// Handles the <see cref="IEditorView.MarginsDestroyed"/> event.
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">The <see cref="EventArgs"/> instance containing the event data.</param>
		private void OnViewMarginsDestroyed(object sender, EventArgs e)
		{
			this.editorView.MarginsDestroyed -= new EventHandler(this.OnViewMarginsDestroyed);
			this.editorView.TextAreaLayout -= new EventHandler<TextViewTextAreaLayoutEventArgs>(this.OnViewTextAreaLayout);
		}

		/// <summary>
		/// Handles the <see cref="IEditorView.TextAreaLayout"/> event.
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">The <see cref="TextViewTextAreaLayoutEventArgs"/> instance containing the event data.</param>
		private void OnViewTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e)
		{
			// Update the visual
			FrameworkElement frameworkElement = this.presenter;
			if (frameworkElement == null || this.Visibility != Visibility.Visible)
				return;
			frameworkElement.InvalidateVisual();
		}

		/// <summary>
		/// Renders the margin.
		/// </summary>
		/// <param name="drawingContext">The <see cref="DrawingContext"/> in which to draw.</param>
		private void OnRender(DrawingContext drawingContext)
		{
			if (drawingContext == null)
				return;
			// Get the visible view lines
			IEditorViewLineCollection visibleViewLines = this.editorView.VisibleViewLines;

			// Setup some variables
			IHighlightingStyleRegistry registry = this.editorView.SyntaxEditor.HighlightingStyleRegistryResolved;
			Point? origin = null;
			Brush savedBrush = null;
			Brush unsavedBrush = null;

			foreach (IEditorViewLine viewLine in visibleViewLines)
			{
				Brush brush = null;
				switch (viewLine.SavePointChangeType)
				{
					case SavePointChangeType.ChangedSinceSavePoint:
						if (unsavedBrush == null)
						{
							IHighlightingStyle unsavedMarkStyle = registry[DisplayItemClassificationTypes.UnsavedChangesMark];
							unsavedBrush = (unsavedMarkStyle != null ? unsavedMarkStyle.Background : this.UnsavedChangesMarkBrush);
						}
						brush = unsavedBrush;
						break;
					case SavePointChangeType.ChangedSincePreviousSavePoint:
						if (savedBrush == null)
						{
							IHighlightingStyle savedMarkStyle = registry[DisplayItemClassificationTypes.SavedChangesMark];
							savedBrush = (savedMarkStyle != null ? savedMarkStyle.Background : this.SavedChangesMarkBrush);
						}
						brush = savedBrush;
						break;
				}

				if (brush == null)
					continue;

				if (!origin.HasValue)
				{
					origin = new Point?(((ITextView)this.editorView).TransformFromTextArea(new Point(0.0, 0.0)));
					origin = new Point?(BindingFactory.GetTransformToDescendant((Visual)this.editorView.VisualElement, (Visual)this.presenter).Transform(origin.Value));
				}

				Rect bounds = viewLine.Bounds;
				drawingContext.DrawRectangle(brush, (Pen)null, new Rect(1.0, origin.Value.Y + bounds.Top, Math.Max(1.0, ((UIElement)this.presenter).RenderSize.Width - 2.0), bounds.Height));
			}
		}

		/// <summary>
		/// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
		/// </summary>
		public override void OnApplyTemplate()
		{
			base.OnApplyTemplate();
			if (this.presenter != null)
				this.presenter.CustomDraw -= new EventHandler<CustomDrawElementCustomDrawEventArgs>(this.OnCustomDraw);
			this.presenter = this.GetTemplateChild("PART_Presenter") as CustomDrawElement;
			if (this.presenter == null)
				return;
			this.presenter.CustomDraw += new EventHandler<CustomDrawElementCustomDrawEventArgs>(this.OnCustomDraw);
		}

		/// <summary>
		/// Raises the <see cref="E:System.Windows.Controls.Control.MouseLeftButtonDown"/> event.
		/// </summary>
		/// <param name="e">Event data for the event.</param>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");
			base.OnMouseLeftButtonDown(e);
			if (e.Handled)
				return;
			this.editorView.StartMouseSelection(e);
		}

		/// <summary>
		/// Gets an <see cref="IEnumerable&lt;T&gt;"/> of <see cref="Ordering"/> objects that specify ordering constraints.
		/// </summary>
		/// <value>An <see cref="IEnumerable&lt;T&gt;"/> of <see cref="Ordering"/> objects that specify ordering constraints.</value>
		public virtual IEnumerable<Ordering> Orderings
		{
			get
			{
				return (IEnumerable<Ordering>)new Ordering[1]
				{
					new Ordering(PredefinedViewMargin.LineNumberMarginKey, OrderPlacement.Before)
				};
			}
		}

		/// <summary>
		/// Gets the <see cref="EditorViewMarginPlacement"/> value that specifies the placement of the margin.
		/// </summary>
		/// <value>The <see cref="EditorViewMarginPlacement"/> value that specifies the placement of the margin.</value>
		public virtual EditorViewMarginPlacement Placement
		{
			get
			{
				return EditorViewMarginPlacement.ScrollableLeft;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Brush"/> used to render saved change margin marks.
		/// </summary>
		/// <value>The <see cref="Brush"/> used to render saved change margin marks.</value>
		public Brush SavedChangesMarkBrush
		{
			get
			{
				return (Brush)this.GetValue(EditorSelectionMargin.SavedChangesMarkBrushProperty);
			}
			set
			{
				this.SetValue(EditorSelectionMargin.SavedChangesMarkBrushProperty, (object)value);
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Brush"/> used to render unsaved change margin marks.
		/// </summary>
		/// <value>The <see cref="Brush"/> used to render unsaved change margin marks.</value>
		public Brush UnsavedChangesMarkBrush
		{
			get
			{
				return (Brush)this.GetValue(EditorSelectionMargin.UnsavedChangesMarkBrushProperty);
			}
			set
			{
				this.SetValue(EditorSelectionMargin.UnsavedChangesMarkBrushProperty, (object)value);
			}
		}

		/// <summary>
		/// Gets the <see cref="FrameworkElement"/> visual representation of the view margin.
		/// </summary>
		/// <value>The <see cref="FrameworkElement"/> visual representation of the view margin.</value>
		public FrameworkElement VisualElement
		{
			get
			{
				return (FrameworkElement)this;
			}
		}
	}
}
