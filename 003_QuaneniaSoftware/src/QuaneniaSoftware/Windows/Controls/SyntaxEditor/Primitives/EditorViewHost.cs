using System;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
	/// <summary>
	/// Encapsulates the visuals for an <see cref="EditorView"/> within a <see cref="SyntaxEditor"/>.
	/// </summary>
	[DesignTimeVisible(false)]
	public class EditorViewHost : FrameworkElement {

		// Fields
		readonly VisualCollection _visualCollection;
		EditorViewSplitter horizontalSplitter;
		EditorViewSplitter verticalSplitter;

		/// <summary>
		/// Static <see cref="EditorViewHost"/> constructor.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static EditorViewHost() {
			UIElement.FocusableProperty.OverrideMetadata(typeof(EditorViewHost), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="EditorViewHost"/> class.
		/// </summary>
		public EditorViewHost() {
			_visualCollection = new VisualCollection(this);

			horizontalSplitter = new EditorViewSplitter();
			horizontalSplitter.Visibility = Visibility.Collapsed;
			horizontalSplitter.DragCompleted += new DragCompletedEventHandler(OnHorizontalSplitterDragCompleted);
			horizontalSplitter.DragDelta += new DragDeltaEventHandler(OnHorizontalSplitterDragDelta);
			this.AddLogicalChild(horizontalSplitter);
			_visualCollection.Add(horizontalSplitter);

			verticalSplitter = new EditorViewSplitter();
			verticalSplitter.Orientation = Orientation.Vertical;
			verticalSplitter.Visibility = Visibility.Collapsed;
			verticalSplitter.DragCompleted += new DragCompletedEventHandler(OnVerticalSplitterDragCompleted);
			verticalSplitter.DragDelta += new DragDeltaEventHandler(OnVerticalSplitterDragDelta);
			this.AddLogicalChild(verticalSplitter);
			_visualCollection.Add(verticalSplitter);
		}

		/// <summary>
		/// Gets the location of a split within the specified total size.
		/// </summary>
		/// <param name="percentage">The split percentage.</param>
		/// <param name="totalSize">The total available size.</param>
		/// <returns>The location of the split.</returns>
		private static double GetSplitLocation(double percentage, double totalSize) {
			return Math.Ceiling(Math.Max(3, Math.Min(totalSize - 55, totalSize * percentage)));
		}

		/// <summary>
		/// Occurs when the user has completed dragging the horizontal <see cref="EditorViewSplitter"/>.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnHorizontalSplitterDragCompleted(object sender, DragCompletedEventArgs e) {
			SyntaxEditor editor = this.TemplatedParent as SyntaxEditor;
			if (editor != null) {

				// Hide the splitter view if the split is nearly closed
				double sizeBeforeSplitLocation = GetSplitLocation(editor.HorizontalSplitPercentage, this.ActualHeight);
				if (sizeBeforeSplitLocation <= 10)
					editor.HasHorizontalSplit = false;
			}
		}

		/// <summary>
		/// Occurs when the user is dragging the horizontal <see cref="EditorViewSplitter"/>.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnHorizontalSplitterDragDelta(object sender, DragDeltaEventArgs e) {
			SyntaxEditor editor = this.TemplatedParent as SyntaxEditor;
			if (editor == null) return;

			double oldSplitLocation = GetSplitLocation(editor.HorizontalSplitPercentage, this.ActualHeight);
			editor.HorizontalSplitPercentage = Math.Max(.0001, Math.Min(1, (oldSplitLocation + e.VerticalChange) / (this.ActualHeight - horizontalSplitter.DesiredSize.Height)));
			this.InvalidateArrange();
		}

		/// <summary>
		/// Occurs when the user has completed dragging the vertical <see cref="EditorViewSplitter"/>.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnVerticalSplitterDragCompleted(object sender, DragCompletedEventArgs e) {
			SyntaxEditor editor = this.TemplatedParent as SyntaxEditor;
			if (editor != null) {

				// Hide the splitter view if the split is nearly closed
				double sizeBeforeSplitLocation = GetSplitLocation(editor.VerticalSplitPercentage, this.ActualWidth);
				if (sizeBeforeSplitLocation <= 10)
					editor.HasVerticalSplit = false;
			}
		}

		/// <summary>
		/// Occurs when the user is dragging the vertical <see cref="EditorViewSplitter"/>.
		/// </summary>
		/// <param name="sender">The source of the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnVerticalSplitterDragDelta(object sender, DragDeltaEventArgs e) {
			SyntaxEditor editor = this.TemplatedParent as SyntaxEditor;
			if (editor == null) return;

			double oldSplitLocation = GetSplitLocation(editor.VerticalSplitPercentage, this.ActualWidth);
			editor.VerticalSplitPercentage = Math.Max(.0001, Math.Min(1, (oldSplitLocation + e.HorizontalChange) / (this.ActualWidth - verticalSplitter.DesiredSize.Width)));
			this.InvalidateArrange();
		}

		/// <summary>
		/// Starts the splitter drag operation.
		/// </summary>
		/// <param name="e">A <see cref="MouseButtonEventArgs"/> that contains the event data.</param>
		/// <param name="orientation">The <see cref="Orientation"/> of the splitter.</param>
		internal void StartSplitterDrag(MouseButtonEventArgs e, Orientation orientation) {

			// Get the latest DesiredSize values
			this.UpdateLayout();

			// Delegate to the appropriate splitter
			if (orientation == Orientation.Horizontal)
				horizontalSplitter.InvokeMouseLeftButtonDown(e);
			else
				verticalSplitter.InvokeMouseLeftButtonDown(e);
		}
		
		/// <summary>
		/// Updates the view children based on the views of the owner editor.
		/// </summary>
		/// <param name="removeOnly">A value indicating whether the views should only be removed and not added again.</param>
		internal void UpdateViewChildren(bool removeOnly) {
			SyntaxEditor editor = this.TemplatedParent as SyntaxEditor;
			EditorView view;

			// Remove all view instances
			for (int index = _visualCollection.Count - 1; index >= 0; index--) {
				if (_visualCollection[index] is IEditorView) {
					_visualCollection.RemoveAt(index);
				}
			}

			if (removeOnly)
				return;

			if (editor != null) {

				// UpperLeft
				view = editor.GetView(EditorViewPlacement.UpperLeft) as EditorView;
				if (view != null) {
					_visualCollection.Add(view);
				}

				// Upper
				view = editor.GetView(EditorViewPlacement.Upper) as EditorView;
				if (view != null) {
					_visualCollection.Add(view);
				}

				// Left
				view = editor.GetView(EditorViewPlacement.Left) as EditorView;
				if (view != null) {
					_visualCollection.Add(view);
				}

				// Default
				view = editor.GetView(EditorViewPlacement.Default) as EditorView;
				if (view != null) {
					_visualCollection.Add(view);
				}
			}

		}
  
		/// <summary>
		/// Arranges the content of the <see cref="EditorViewHost"/> element.
		/// </summary>
		/// <param name="finalSize">The final <see cref="Size"/> that the <see cref="EditorViewHost"/> element should use to arrange itself and its children.</param>
		/// <returns>The actual <see cref="Size"/> that the <see cref="EditorViewHost"/> element occupies after it has been arranged.</returns>
		protected override Size ArrangeOverride(Size finalSize) {
			SyntaxEditor editor = this.TemplatedParent as SyntaxEditor;
			if (editor != null) {
				FrameworkElement upperLeft = editor.GetView(EditorViewPlacement.UpperLeft) as FrameworkElement;
				FrameworkElement upper = editor.GetView(EditorViewPlacement.Upper) as FrameworkElement;
				FrameworkElement left = editor.GetView(EditorViewPlacement.Left) as FrameworkElement;
				FrameworkElement full = editor.GetView(EditorViewPlacement.Default) as FrameworkElement;
				bool hasHorizontalSplit = (upper != null);
				bool hasVerticalSplit = (left != null);

				// Update the layout of the horizontalSplitter?
				if (horizontalSplitter.IsVisible != hasHorizontalSplit)
					horizontalSplitter.Visibility = (hasHorizontalSplit ? Visibility.Visible : Visibility.Collapsed);

				// Update the layout of the verticalSplitter?
				if (verticalSplitter.IsVisible != hasVerticalSplit)
					verticalSplitter.Visibility = (hasVerticalSplit ? Visibility.Visible : Visibility.Collapsed);

				double horizontalSplitPercentage;
				double verticalSplitPercentage;
				if (editor != null) {
					horizontalSplitPercentage = editor.HorizontalSplitPercentage;
				}
				else {
					horizontalSplitPercentage = .5;
				}
				if (editor != null) {
					verticalSplitPercentage = editor.VerticalSplitPercentage;
				}
				else {
					verticalSplitPercentage = .5;
				}

				double horizSplit = GetSplitLocation(horizontalSplitPercentage, finalSize.Height);
				double vertSplit = GetSplitLocation(verticalSplitPercentage, finalSize.Width);
				vertSplit = vertSplit - Math.Round(verticalSplitter.DesiredSize.Width / 2);
				horizSplit = horizSplit - Math.Round(horizontalSplitter.DesiredSize.Height / 2);
				Point horzVertIntersection = new Point(vertSplit + this.verticalSplitter.DesiredSize.Width, horizSplit + this.horizontalSplitter.DesiredSize.Height);

				if (hasHorizontalSplit) {
					if (hasVerticalSplit) {
						if (upperLeft != null)
							upperLeft.Arrange(new Rect(0, 0, vertSplit, horizSplit));
						if (upper != null)
							upper.Arrange(new Rect(horzVertIntersection.X, 0, Math.Max(0, finalSize.Width - horzVertIntersection.X), horizSplit));
						this.horizontalSplitter.Arrange(new Rect(0, horizSplit, finalSize.Width, this.horizontalSplitter.DesiredSize.Height));
						this.verticalSplitter.Arrange(new Rect(vertSplit, 0, this.verticalSplitter.DesiredSize.Width, finalSize.Height));
						if (left != null)
							left.Arrange(new Rect(0, horzVertIntersection.Y, vertSplit, Math.Max(0, finalSize.Height - horzVertIntersection.Y)));
						if (full != null)
							full.Arrange(new Rect(horzVertIntersection.X, horzVertIntersection.Y, Math.Max(0, finalSize.Width - horzVertIntersection.X), Math.Max(0, finalSize.Height - horzVertIntersection.Y)));
					}
					else {
						if (upper != null)
							upper.Arrange(new Rect(0, 0, finalSize.Width, horizSplit));
						this.horizontalSplitter.Arrange(new Rect(0, horizSplit, finalSize.Width, this.horizontalSplitter.DesiredSize.Height));
						if (full != null)
							full.Arrange(new Rect(0, horzVertIntersection.Y, finalSize.Width, Math.Max(0, finalSize.Height - horzVertIntersection.Y)));
					}
				}
				else {
					if (hasVerticalSplit) {
						if (left != null)
							left.Arrange(new Rect(0, 0, vertSplit, finalSize.Height));
						this.verticalSplitter.Arrange(new Rect(vertSplit, 0, this.verticalSplitter.DesiredSize.Width, finalSize.Height));
						if (full != null)
							full.Arrange(new Rect(horzVertIntersection.X, 0, Math.Max(0, finalSize.Width - horzVertIntersection.X), finalSize.Height));
					}
					else {
						if (full != null)
							full.Arrange(new Rect(0, 0, finalSize.Width, finalSize.Height));
					}
				}
			}
			return finalSize;
		}

		/// <summary>
		/// When implemented in a derived class, returns class-specific <see cref="Visual"/> child at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index of the requested child element in the collection.</param>
		protected override Visual GetVisualChild(int index) {
			if (index >= 0 && index < _visualCollection.Count)
				return _visualCollection[index];
			throw new ArgumentOutOfRangeException("index");
		}

		/// <summary>
		/// Provides the behavior for the Measure pass of layout.
		/// </summary>
		/// <param name="availableSize">The available size that was given by the parent object. This "size" can be infinite, meaning that the container will expand to fit the element, as much as needed.</param>
		/// <returns>A <see cref="Size"/>, which represents the desired size of the element.</returns>
		protected override Size MeasureOverride(Size availableSize) {
			Size desiredSize = new Size(0, 0);

			// Avoid processing with an infinite width
			if (Double.IsPositiveInfinity(availableSize.Width))
				availableSize.Width = 240;

			// Avoid processing with an infinite height
			if (Double.IsPositiveInfinity(availableSize.Height))
				availableSize.Height = 120;

			SyntaxEditor editor = this.TemplatedParent as SyntaxEditor;
			if (editor != null) {
				bool hasHorizontalSplit = editor.HasHorizontalSplit;
				bool hasVerticalSplit = editor.HasVerticalSplit;

				// Measure the splitters
				horizontalSplitter.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));
				verticalSplitter.Measure(new Size(Double.PositiveInfinity, Double.PositiveInfinity));

				FrameworkElement upperLeft = editor.GetView(EditorViewPlacement.UpperLeft) as FrameworkElement;
				FrameworkElement upper = editor.GetView(EditorViewPlacement.Upper) as FrameworkElement;
				FrameworkElement left = editor.GetView(EditorViewPlacement.Left) as FrameworkElement;
				FrameworkElement full = editor.GetView(EditorViewPlacement.Default) as FrameworkElement;
				if (hasHorizontalSplit) {
					availableSize.Height = Math.Max(0, availableSize.Height - horizontalSplitter.DesiredSize.Height);
					desiredSize.Height += horizontalSplitter.DesiredSize.Height;
				}
				if (hasVerticalSplit) {
					availableSize.Width = Math.Max(0, availableSize.Width - verticalSplitter.DesiredSize.Width);
					desiredSize.Width += verticalSplitter.DesiredSize.Width;
				}

				if (hasHorizontalSplit)
					availableSize.Height /= 2;
				if (hasVerticalSplit)
					availableSize.Width /= 2;

				// Measure the layout
				if (upperLeft != null)
					upperLeft.Measure(availableSize);
				if (upper != null)
					upper.Measure(availableSize);
				if (left != null)
					left.Measure(availableSize);
				if (full != null)
					full.Measure(availableSize);

				desiredSize.Width += Math.Max(upperLeft == null ? 0 : upperLeft.DesiredSize.Width, left == null ? 0 : left.DesiredSize.Width);
				desiredSize.Width += Math.Max(upper == null ? 0 : upper.DesiredSize.Width, full == null ? 0 : full.DesiredSize.Width);

				desiredSize.Height += Math.Max(upperLeft == null ? 0 : upperLeft.DesiredSize.Height, upper == null ? 0 : upper.DesiredSize.Height);
				desiredSize.Height += Math.Max(left == null ? 0 : left.DesiredSize.Height, full == null ? 0 : full.DesiredSize.Height);
			}

			return desiredSize;
		}
			
		/// <summary>
		/// Gets the number of visual child elements within this element.
		/// </summary>
		/// <returns>An <see cref="Int32"/> that contains the number of visual child elements.</returns>
		protected override int VisualChildrenCount {
			get { return _visualCollection.Count; }
		}
	}
}
