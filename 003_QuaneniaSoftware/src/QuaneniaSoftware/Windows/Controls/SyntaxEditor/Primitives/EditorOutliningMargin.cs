namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Input;
	using System.Windows.Media;
	using System.Windows.Shapes;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Utility;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;

	/// <summary>
	/// Represents the view margin that displays folding icons.
	/// </summary>
	/// <seealso cref="IEditorViewMargin" />
	[DesignTimeVisible(false)]
	[TemplatePart(Name = "PART_Presenter", Type = typeof(CustomDrawElement))]
	public class EditorOutliningMargin : Control, IEditorViewMargin {

		/// <summary>
		/// Identifies the <see cref="CollapsibleRegionBackgroundBrush"/> dependency property.
		/// </summary>
		/// <value>The identifier for the <see cref="CollapsibleRegionBackgroundBrush"/> dependency property.</value>
		/// <remarks>
		/// <para>When inserting values from XAML, this property never has to be specified.</para>
		/// </remarks>
		public static readonly DependencyProperty CollapsibleRegionBackgroundBrushProperty = DependencyProperty.Register("CollapsibleRegionBackgroundBrush", typeof(Brush), typeof(EditorOutliningMargin), new FrameworkPropertyMetadata(BindingFactory.CreateBrush(new Color?(Color.FromArgb(128, 237, 239, 245)))));

		/// <summary>
		/// Identifies the <see cref="CollapsibleRegionForegroundBrush"/> dependency property.
		/// </summary>
		/// <value>The identifier for the <see cref="CollapsibleRegionForegroundBrush"/> dependency property.</value>
		/// <remarks>
		/// <para>When inserting values from XAML, this property never has to be specified.</para>
		/// </remarks>
		public static readonly DependencyProperty CollapsibleRegionForegroundBrushProperty = DependencyProperty.Register("CollapsibleRegionForegroundBrush", typeof(Brush), typeof(EditorOutliningMargin), new FrameworkPropertyMetadata(BindingFactory.CreateBrush(new Color?(Color.FromArgb(128, 215, 221, 232)))));

		/// <summary>
		/// Identifies the <see cref="SquareBackgroundBrush"/> dependency property.
		/// </summary>
		/// <value>The identifier for the <see cref="SquareBackgroundBrush"/> dependency property.</value>
		/// <remarks>
		/// <para>When inserting values from XAML, this property never has to be specified.</para>
		/// </remarks>
		public static readonly DependencyProperty SquareBackgroundBrushProperty = DependencyProperty.Register("SquareBackgroundBrush", typeof(Brush), typeof(EditorOutliningMargin), new FrameworkPropertyMetadata(BindingFactory.CreateBrush(new Color?(Color.FromArgb(255, 226, 226, 226)))));

		/// <summary>
		/// Identifies the <see cref="SquareForegroundBrush"/> dependency property.
		/// </summary>
		/// <value>The identifier for the <see cref="SquareForegroundBrush"/> dependency property.</value>
		/// <remarks>
		/// <para>When inserting values from XAML, this property never has to be specified.</para>
		/// </remarks>
		public static readonly DependencyProperty SquareForegroundBrushProperty = DependencyProperty.Register("SquareForegroundBrush", typeof(Brush), typeof(EditorOutliningMargin), new FrameworkPropertyMetadata(BindingFactory.CreateBrush(new Color?(Color.FromArgb(255, 85, 85, 85)))));

		/// <summary>
		/// Identifies the <see cref="VerticalRuleBrush"/> dependency property.
		/// </summary>
		/// <value>The identifier for the <see cref="VerticalRuleBrush"/> dependency property.</value>
		/// <remarks>
		/// <para>When inserting values from XAML, this property never has to be specified.</para>
		/// </remarks>
		public static readonly DependencyProperty VerticalRuleBrushProperty = DependencyProperty.Register("VerticalRuleBrush", typeof(Brush), typeof(EditorOutliningMargin), new FrameworkPropertyMetadata(BindingFactory.CreateBrush(new Color?(Color.FromArgb(255, 165, 165, 165)))));

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static EditorOutliningMargin() {
			Control.IsTabStopProperty.OverrideMetadata(typeof(EditorOutliningMargin), new FrameworkPropertyMetadata(false));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(EditorOutliningMargin), new FrameworkPropertyMetadata(typeof(EditorOutliningMargin)));
			UIElement.FocusableProperty.OverrideMetadata(typeof(EditorOutliningMargin), new FrameworkPropertyMetadata(false));
		}

		private IEditorView view;
		private Path path;
		private CustomDrawElement presenter;
		private TextSnapshotRange? highlightSnapshotRange;

		/// <summary>
		/// Draws the outlining glyphs and highlights for the visible view lines.
		/// </summary>
		/// <param name="drawingContext">The context onto which to draw.</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void DrawGlyphs(DrawingContext drawingContext) {
			if (drawingContext == null)
				return;

			IOutliningManager outliningManager = view.SyntaxEditor.Document.OutliningManager;
			if (outliningManager == null)
				return;

			IHighlightingStyleRegistry registry = view.SyntaxEditor.HighlightingStyleRegistryResolved;
			IHighlightingStyle focusableElementHighlightingStyle = registry[DisplayItemClassificationTypes.CollapsibleRegion];
			IHighlightingStyle squareHighlightingStyle = registry[DisplayItemClassificationTypes.OutliningMarginSquare];
			IHighlightingStyle verticalRuleHighlightingStyle = registry[DisplayItemClassificationTypes.OutliningMarginVerticalRule];
			Brush fillBrush = (focusableElementHighlightingStyle != null ? focusableElementHighlightingStyle.Background : CollapsibleRegionBackgroundBrush);
			Brush highlightBrush = (focusableElementHighlightingStyle != null ? focusableElementHighlightingStyle.Foreground : CollapsibleRegionForegroundBrush);
			Brush outerBackground = (squareHighlightingStyle != null ? squareHighlightingStyle.Background : SquareBackgroundBrush);
			Brush outerForeground = (squareHighlightingStyle != null ? squareHighlightingStyle.Foreground : SquareForegroundBrush);
			Pen squarePen = new Pen(outerForeground, 1);
			Brush lineBrush = (verticalRuleHighlightingStyle != null ? verticalRuleHighlightingStyle.Foreground : VerticalRuleBrush);
			Pen linePen = new Pen(lineBrush, 1);
			path.Stroke = highlightBrush;
			path.Fill = fillBrush;

			// Loop through each visible view line and draw glyphs
			foreach (IEditorViewLine viewLine in view.VisibleViewLines) {
				OutliningState outliningState = outliningManager.GetOutliningState(new TextSnapshotRange(view.CurrentSnapshot, viewLine.StartOffset, viewLine.EndOffsetIncludingLineTerminator));
				if (outliningState == OutliningState.None)
					continue;

				bool hasExpandedNodeStart = ((outliningState & OutliningState.HasExpandedNodeStart) == OutliningState.HasExpandedNodeStart);
				bool hasCollapsedNode = ((outliningState & OutliningState.HasCollapsedNode) == OutliningState.HasCollapsedNode);
				bool hasExpandedNodeEnd = ((outliningState & OutliningState.HasExpandedNodeEnd) == OutliningState.HasExpandedNodeEnd);
				bool isTopLevel = ((outliningState & OutliningState.IsTopLevel) == OutliningState.IsTopLevel);
				bool isOpen = ((outliningState & OutliningState.IsOpen) == OutliningState.IsOpen);
				bool highlighted = false;

				// See if the line should be highlighted
				TextSnapshotRange? highlightSnapshotRange = HighlightSnapshotRange;
				if (highlightSnapshotRange != null) {
					TextRange highlightRange = highlightSnapshotRange.Value.TextRange;
					if (highlightRange.OverlapsWith(viewLine.TextRange))
						highlighted = true;
				}

				Rect viewLineBounds = ((ITextView)view).TransformFromTextArea(viewLine.Bounds);
				viewLineBounds = BindingFactory.GetTransformToDescendant(view.VisualElement, presenter).TransformBounds(viewLineBounds);
				double elementWidth = presenter.RenderSize.Width;

				#region Square (Container for collapsing plus icon)

				int size = Math.Max(5, (int)Math.Min(elementWidth - 2, viewLineBounds.Height));
				if (size % 2 == 0)
					size--;
				Rect elementRect = new Rect(1, viewLineBounds.Y + Math.Floor((viewLineBounds.Height - size) / 2), size, size);
				if (elementRect.Y < 0)
					elementRect.Y = 0;

				if ((hasExpandedNodeStart) || (hasCollapsedNode)) {
					// Draw square
					drawingContext.DrawRectangle(
						(hasCollapsedNode ? outerBackground : null),
						linePen,
						new Rect(elementRect.X + .5, elementRect.Y + .5, elementRect.Width - 1, elementRect.Height - 1)
					);

					if (size > 5) {
						// Draw minus icon inside square
						drawingContext.DrawLine(
							squarePen,
							new Point(elementRect.X + 2, elementRect.Y + elementRect.Height / 2),
							new Point(elementRect.Right - 2, elementRect.Y + elementRect.Height / 2)
						);

						// Draw vertical line for plus icon
						if (hasCollapsedNode) {
							drawingContext.DrawLine(
								squarePen,
								new Point(elementRect.X + elementRect.Width / 2, elementRect.Y + 2),
								new Point(elementRect.X + elementRect.Width / 2, elementRect.Bottom - 2)
							);
						}
					}

					#endregion // Square (Container for collapsing plus icon)

					#region Vertical Rule

					// Draw a line from top of rule to top of element rect
					if ((!isTopLevel) && (elementRect.Top - viewLineBounds.Top >= 2)) {
						drawingContext.DrawLine(
							linePen,
							new Point(elementRect.X + elementRect.Width / 2, viewLineBounds.Y),
							new Point(elementRect.X + elementRect.Width / 2, elementRect.Y - 1)
						);
					}

					// Draw line from bottom of element rect to bottom of rule
					if (((hasExpandedNodeEnd) || (isOpen)) && (viewLineBounds.Bottom - elementRect.Bottom >= 2)) {
						drawingContext.DrawLine(
							linePen,
							new Point(elementRect.X + elementRect.Width / 2, elementRect.Bottom + 1),
							new Point(elementRect.X + elementRect.Width / 2, viewLineBounds.Bottom)
						);
					}
				}
				else if (!isTopLevel) {
					drawingContext.DrawLine(
						linePen,
						new Point(elementRect.X + elementRect.Width / 2, viewLineBounds.Top),
						new Point(elementRect.X + elementRect.Width / 2, viewLineBounds.Bottom)
					);
				}

				// Draw the end tick of a region
				if ((hasExpandedNodeEnd) && (elementWidth >= 3)) {
					drawingContext.DrawLine(
						linePen,
						new Point(elementRect.X + elementRect.Width / 2 - .5, viewLineBounds.Bottom - .5),
						new Point(elementWidth - 1, viewLineBounds.Bottom - .5)
					);
				}

				#endregion // Vertical Rule

				#region Fill Background Color

				if ((highlighted) && (viewLineBounds.Height > 0)) {
					if ((hasExpandedNodeStart) || (hasCollapsedNode)) {
						if (elementRect.Top - viewLineBounds.Top >= 2) {
							// Fill above glyph box
							drawingContext.DrawRectangle(
								highlightBrush,
								null,
								new Rect(0, viewLineBounds.Y, elementWidth, (elementRect.Y - 1) - viewLineBounds.Y)
							);
						}

						if (viewLineBounds.Bottom - elementRect.Bottom >= 2) {
							// Fill below glyph box
							drawingContext.DrawRectangle(
								highlightBrush,
								null,
								new Rect(0, elementRect.Bottom + 1, elementWidth, viewLineBounds.Bottom - (elementRect.Bottom + 1))
							);
						}
					}
					else {
						drawingContext.DrawRectangle(
							highlightBrush,
							null,
							new Rect(0, viewLineBounds.Y, elementWidth, viewLineBounds.Height)
						);
					}
				}

				#endregion // Fill Background Color
			}
		}

		/// <summary>
		/// Returns the expanded outlining node that applies to the specified view line.
		/// </summary>
		/// <param name="viewLine">The view line to examine.</param>
		/// <returns>The <see cref="IOutliningNode"/> that applies to the view line, if any.</returns>
		private IOutliningNode FindOutliningNode(IEditorViewLine viewLine) {
			IOutliningManager outliningManager = view.SyntaxEditor.Document.OutliningManager;
			if (outliningManager == null)
				return null;

			IEnumerable<IOutliningNode> startingNodes = outliningManager.GetStartingNodes(new TextSnapshotRange(view.CurrentSnapshot, viewLine.StartOffset, viewLine.EndOffsetIncludingLineTerminator));
			if (startingNodes == null)
				return null;

			IOutliningNode node = null;
			foreach (IOutliningNode startingNode in startingNodes) {
				if ((startingNode != null) && (!startingNode.IsCollapsed))
					node = startingNode;
			}

			if ((node == null) && (outliningManager.RootNode != null)) {
				OutliningState outliningState = outliningManager.GetOutliningState(new TextSnapshotRange(view.CurrentSnapshot, viewLine.StartOffset, viewLine.EndOffsetIncludingLineTerminator));
				if (outliningState != OutliningState.None) {
					// Find the nearest expanded, non-root ancestor containing the line
					node = outliningManager.RootNode.FindNodeRecursive(viewLine.StartOffset);
					while ((node != null) && ((node.IsCollapsed) || (node.IsRoot)))
						node = node.ParentNode;
				}
			}

			return node;
		}

		/// <summary>
		/// Gets or sets the snapshot range that is highlighted.
		/// </summary>
		private TextSnapshotRange? HighlightSnapshotRange {
			get { return highlightSnapshotRange; }
			set {
				if (highlightSnapshotRange != value) {
					highlightSnapshotRange = value;
					if (presenter != null)
						presenter.InvalidateVisual();
					Recalculate();
				}
			}
		}

		/// <summary>
		/// Updates the highlight geometry for the current highlighted snapshot range.
		/// </summary>
		private void Recalculate() {
			if (HighlightSnapshotRange != null)
				path.Data = SpanGeometryBuilder.CreateLineBandGeometry(view, HighlightSnapshotRange.Value.TextRange);
			else
				path.Data = null;
		}

		/// <summary>
		/// Occurs when the mouse has moved over a given text location.
		/// </summary>
		/// <param name="e">A <see cref="IHitTestResult"/> indicating the location of the text under the mouse cursor.</param>
		private void OnEditorMouseHover(IHitTestResult e) {
			if (e == null)
				return;

			IEditorViewLine viewLine = e.ViewLine;
			if (viewLine == null)
				return;

			if ((view != null) &&
				(view.SyntaxEditor != null) &&
				(!view.SyntaxEditor.IsCollapsibleRegionHighlightingEnabled))
				return;

			IOutliningNode node = FindOutliningNode(viewLine);
			TextSnapshotRange? highlightSnapshotRange = null;
			if (node != null) {
				highlightSnapshotRange = node.SnapshotRange;
			}

			HighlightSnapshotRange = highlightSnapshotRange;
		}

		/// <summary>
		/// Called when a new style is applied to the object.
		/// </summary>
		public override void OnApplyTemplate() {
			base.OnApplyTemplate();

			if (presenter != null)
				presenter.CustomDraw -= OnCustomDraw;

			presenter = GetTemplateChild("PART_Presenter") as CustomDrawElement;

			if (presenter != null)
				presenter.CustomDraw += OnCustomDraw;
		}

		/// <summary>
		/// Called before the <see cref="Control.MouseLeave"/> event occurs.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Input.MouseEventArgs" /> that contains the event data.</param>
		protected override void OnMouseLeave(MouseEventArgs e) {
			base.OnMouseLeave(e);
			HighlightSnapshotRange = null;
		}

		private DateTime clickTime = System.DateTime.Now;

		public EditorOutliningMargin(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException("view");

			this.view = view;
			path = new Path();
			path.SnapsToDevicePixels = true;
			path.StrokeThickness = 1;

			// Get the highlight layer
			IAdornmentLayer highlightLayer = this.view.GetAdornmentLayer(AdornmentLayerDefinitions.Highlight);
			if (highlightLayer != null) {
				// Create the highlight element and add it as a static adornment
				highlightLayer.AddAdornment(path, new Point(0, 0), this, null);
			}

			view.MarginsDestroyed += new System.EventHandler(OnViewMarginsDestroyed);
			view.TextAreaLayout += new System.EventHandler<TextViewTextAreaLayoutEventArgs>(OnViewTextAreaLayout);
		}

		string IKeyedObject.Key {
			get { return "OutliningMargin"; }
		}

		/// <summary>
		/// Called when a left-mouse button is pressed down while the mouse is over an element.
		/// </summary>
		/// <param name="e">The event data for the <see cref="System.Windows.UIElement.MouseLeftButtonDown" /> event.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="e" /> is <see langword="null" />.</exception>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			if (e == null)
				throw new ArgumentNullException("e");

			// Don't capture the mouse for this class - we don't use it

			base.OnMouseLeftButtonDown(e);
			if (e.Handled)
				return;

			bool doubleClick = (DateTime.Now.Subtract(clickTime).TotalMilliseconds < BindingFactory.GetDoubleClickTime());

			IOutliningManager outliningManager = view.SyntaxEditor.Document.OutliningManager;
			if (outliningManager == null)
				return;

			IHitTestResult hitTestResult = view.SyntaxEditor.HitTest(e.GetPosition(view.SyntaxEditor));
			if (hitTestResult == null)
				return;

			IEditorViewLine viewLine = hitTestResult.ViewLine;
			if (viewLine == null)
				return;

			Rect viewLineBounds = ((ITextView)view).TransformFromTextArea(viewLine.Bounds);
			viewLineBounds = BindingFactory.GetTransformToDescendant(view.VisualElement, presenter).TransformBounds(viewLineBounds);
			double elementWidth = presenter.RenderSize.Width;

			int size = System.Math.Max(5, (int)System.Math.Min(elementWidth - 2, viewLineBounds.Height));
			if (size % 2 == 0)
				size--;
			Rect elementRect = new Rect(0, viewLineBounds.Y + System.Math.Floor((viewLineBounds.Height - size) / 2), size, size);
			if (elementRect.Y < 0)
				elementRect.Y = 0;

			Point pt = e.GetPosition(presenter);
			IEnumerable<IOutliningNode> startingNodes = outliningManager.GetStartingNodes(new TextSnapshotRange(view.CurrentSnapshot, viewLine.StartOffset, viewLine.EndOffsetIncludingLineTerminator));
			if ((elementRect.Contains(pt)) && (startingNodes != null)) {
				bool handled = false;
				bool collapse = true;
				TextRange expandRange = TextRange.Deleted;

				// Expand collapsed nodes that start on the line
				foreach (IOutliningNode node in startingNodes) {
					if ((node != null) && (node.IsCollapsed)) {
						TextRange nodeRange = node.SnapshotRange.TextRange;
						if ((!expandRange.IsDeleted) && (expandRange.Contains(nodeRange)))
							break;

						expandRange = nodeRange;
						node.IsCollapsed = false;
						collapse = false;
						handled = true;
					}
				}

				// Otherwise collapse the expanded nodes that start on the line
				if (collapse) {
					foreach (IOutliningNode node in startingNodes) {
						if ((node != null) && (!node.IsCollapsed)) {
							node.IsCollapsed = true;
							handled = true;
						}
					}
				}

				if (handled)
					return;
			}

			// Reset the clickTime
			clickTime = System.DateTime.Now;

			if (doubleClick) {
				IOutliningNode node = FindOutliningNode(viewLine);
				if (node != null)
					node.IsCollapsed = true;
			}
		}

		/// <summary>
		/// Called when a left-mouse button is released over an element.
		/// </summary>
		/// <param name="e">A <see cref="T:System.Windows.Input.MouseButtonEventArgs" /> that contains the event data.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="e" /> is <see langword="null" />.</exception>
		protected override void OnMouseLeftButtonUp(MouseButtonEventArgs e) {
			if (e == null)
				throw new System.ArgumentNullException("e");

			// Don't release the mouse capture for this class - we don't use it

			base.OnMouseLeftButtonUp(e);
		}

		/// <summary>
		/// Called when the mouse is moved over the element.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Input.MouseEventArgs" /> that contains the event data.</param>
		/// <exception cref="System.ArgumentNullException"><paramref name="e" /> is <see langword="null" />.</exception>
		protected override void OnMouseMove(MouseEventArgs e) {
			if (e == null)
				throw new System.ArgumentNullException("e");

			// Must be called before checking the Handled property
			base.OnMouseMove(e);

			// Do nothing if already handled
			if (e.Handled) return;

			if (!this.IsMouseOver) return;

			// Check for hover
			IHitTestResult result = view.SyntaxEditor.HitTest(e.GetPosition(view.SyntaxEditor));
			this.OnEditorMouseHover(result);
		}

		/// <summary>
		/// Gets an ordered collection of items that specify where the margin should appear relative to other margins.
		/// </summary>
		/// <value>The collection of items that specify where the margin should appear relative to other margins.</value>
		/// <remarks>A return value of <see langword="null"/> means that there is no preferred order for the margin.</remarks>
		public virtual IEnumerable<Ordering> Orderings {
			get {
				return null;
			}
		}

		/// <summary>
		/// Gets the placement of the view margin relative to the <see cref="IEditorView"/>.
		/// </summary>
		/// <value>A <see cref="EditorViewMarginPlacement"/> that represents the placement of the view margin relative to the <see cref="IEditorView"/>.</value>
		public virtual EditorViewMarginPlacement Placement {
			get {
				return EditorViewMarginPlacement.ScrollableLeft;
			}
		}

		/// <summary>
		/// Gets or sets the <see cref="Brush"/> that specifies the background color of the text area when the region is collapsed.
		/// </summary>
		/// <value>A <see cref="Brush"/> that specifies the background color of the text area when the region is collapsed.</value>
		public Brush CollapsibleRegionBackgroundBrush {
			get { return (Brush)GetValue(CollapsibleRegionBackgroundBrushProperty); }
			set { SetValue(CollapsibleRegionBackgroundBrushProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="Brush"/> that specifies the foreground color of the text area when the region is collapsed.
		/// </summary>
		/// <value>A <see cref="Brush"/> that specifies the foreground color of the text area when the region is collapsed.</value>
		public Brush CollapsibleRegionForegroundBrush {
			get { return (Brush)GetValue(CollapsibleRegionForegroundBrushProperty); }
			set { SetValue(CollapsibleRegionForegroundBrushProperty, value); }
		}

		private void OnCustomDraw(object sender, CustomDrawElementCustomDrawEventArgs e) {
			DrawGlyphs(e.DrawingContext);
		}

		private void OnViewMarginsDestroyed(object sender, System.EventArgs e) {
			view.MarginsDestroyed -= OnViewMarginsDestroyed;
			view.TextAreaLayout -= OnViewTextAreaLayout;
		}

		private void OnViewTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e) {
			if ((presenter != null) && (Visibility == Visibility.Visible)) {
				// Recalculate the mouse position so nodes are only highlighted when moused over their view lines
				if (IsMouseOver)
					OnEditorMouseHover(view.SyntaxEditor.HitTest(Mouse.GetPosition(view.SyntaxEditor)));

				// Redraw in case the view scrolled horizontally
				presenter.InvalidateVisual();
			}

			Recalculate();
		}

		/// <summary>
		/// Gets or sets the <see cref="Brush"/> used to draw the background of collapse square icons.
		/// </summary>
		/// <value>A <see cref="Brush"/>.</value>
		/// <remarks>
		/// <para>When inserting values from XAML, this property never has to be specified.</para>
		/// </remarks>
		public Brush SquareBackgroundBrush {
			get { return (Brush)GetValue(SquareBackgroundBrushProperty); }
			set { SetValue(SquareBackgroundBrushProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="Brush"/> used to draw the foreground of collapse square icons.
		/// </summary>
		/// <value>A <see cref="Brush"/>.</value>
		/// <remarks>
		/// <para>When inserting values from XAML, this property never has to be specified.</para>
		/// </remarks>
		public Brush SquareForegroundBrush {
			get { return (Brush)GetValue(SquareForegroundBrushProperty); }
			set { SetValue(SquareForegroundBrushProperty, value); }
		}

		/// <summary>
		/// Gets or sets the <see cref="Brush"/> used to draw vertical rules.
		/// </summary>
		/// <value>A <see cref="Brush"/>.</value>
		/// <remarks>
		/// <para>When inserting values from XAML, this property never has to be specified.</para>
		/// </remarks>
		public Brush VerticalRuleBrush {
			get { return (Brush)GetValue(VerticalRuleBrushProperty); }
			set { SetValue(VerticalRuleBrushProperty, value); }
		}

		/// <summary>
		/// Gets the <see cref="FrameworkElement"/> for the margin.
		/// </summary>
		/// <value>A <see cref="FrameworkElement"/> that represents the element for the margin.</value>
		public FrameworkElement VisualElement {
			get { return this; }
		}
	}
}
