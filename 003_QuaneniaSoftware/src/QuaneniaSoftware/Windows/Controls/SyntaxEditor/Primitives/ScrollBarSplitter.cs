using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using QuaneniaSoftware.Windows.Media;
using System.ComponentModel;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {

	/// <summary>
	/// Represents a <see cref="SyntaxEditor" /> view split control.
	/// </summary>
	[DesignTimeVisible(false)]
	public class ScrollBarSplitter : Control {

		/// <summary>
		/// Identifies the Orientation dependency property.
		/// </summary>
		/// <returns>
		/// The identifier for the <see cref="Orientation" /> dependency property.
		/// </returns>
		public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register(nameof(Orientation), typeof(System.Windows.Controls.Orientation), typeof(ScrollBarSplitter), new FrameworkPropertyMetadata(System.Windows.Controls.Orientation.Horizontal));
		/// <summary>
		/// Initializes the <see cref="ScrollBarSplitter" /> object.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static ScrollBarSplitter() {
			IsTabStopProperty.OverrideMetadata(typeof(ScrollBarSplitter), new FrameworkPropertyMetadata(false));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ScrollBarSplitter), new FrameworkPropertyMetadata(typeof(ScrollBarSplitter)));
			FocusableProperty.OverrideMetadata(typeof(ScrollBarSplitter), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Gets the <see cref="Orientation"/> enumeration value that indicates the orientation of the splitter within an anchor target window frame.
		/// </summary>
		/// <returns>
		/// The <see cref="Orientation" /> enumeration value that indicates the orientation of the splitter within an anchor target window frame, which is the value of the <see cref="OrientationProperty"/> property. The default value is <see cref="Orientation.Horizontal" />.
		/// </returns>
		public Orientation Orientation {
			get { return (Orientation)this.GetValue(OrientationProperty); }
			set { this.SetValue(OrientationProperty, value); }
		}

		/// <summary>
		/// Invoked when an unhandled <see cref="E:System.Windows.Input.Mouse.MouseDownEvent" /> routed event reaches an element in its route that is derived from this class. Implement this method to add class handling for this event.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Input.MouseButtonEventArgs" /> that contains the event data.</param>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			if (e == null)
				throw new ArgumentNullException("e");

			base.OnMouseLeftButtonDown(e);

			if (e.Handled)
				return;

			var view = (EditorViewHost)VisualTreeHelperExtended.GetAncestor(this, typeof(EditorViewHost));
			if (view == null)
				return;

			var editor = (SyntaxEditor)VisualTreeHelperExtended.GetAncestor(view, typeof(SyntaxEditor));
			if (editor == null)
				return;

			if (this.Orientation == Orientation.Horizontal)
				editor.HorizontalSplitPercentage = 0.0001;
			else
				editor.VerticalSplitPercentage = 0.0001;

			view.StartSplitterDrag(e, this.Orientation);
		}

	}

}
