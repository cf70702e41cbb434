using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Windows.Controls;
using QuaneniaSoftware.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
	/// <summary>
	/// Encapsulates the visuals for the split editor control within an <see cref="EditorViewHost"/>.
	/// </summary>
	[DesignTimeVisible(false)]
	public class EditorViewSplitter : Thumb {

		// Dependency properties
		/// <summary>
		/// Identifies the Orientation dependency property.
		/// </summary>
		public static readonly DependencyProperty OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(EditorViewSplitter), new FrameworkPropertyMetadata(Orientation.Horizontal));

		// Fields
		private DateTime time = DateTime.Now;
		
		/// <summary>
		/// Static <see cref="EditorViewSplitter"/> constructor.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static EditorViewSplitter() {
			IsTabStopProperty.OverrideMetadata(typeof(EditorViewSplitter), new FrameworkPropertyMetadata(false));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(EditorViewSplitter), new FrameworkPropertyMetadata(typeof(EditorViewSplitter)));
			UIElement.FocusableProperty.OverrideMetadata(typeof(EditorViewSplitter), new FrameworkPropertyMetadata(false));
		}
		
		/// <summary>
		/// Invokes <see cref="OnMouseLeftButtonDown"/>.
		/// </summary>
		/// <param name="e">A <see cref="MouseButtonEventArgs"/> that contains the event data.</param>
		internal void InvokeMouseLeftButtonDown(MouseButtonEventArgs e) {
			this.OnMouseLeftButtonDown(e);
		}

		/// <summary>
		/// Occurs when the left mouse button is pressed by the user.
		/// </summary>
		/// <param name="e">A <see cref="MouseButtonEventArgs"/> that contains the event data.</param>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			if (e != null) {

				if (!e.Handled) {

					bool isDoubleClick = (DateTime.Now.Subtract(time).TotalMilliseconds < BindingFactory.GetDoubleClickTime());
					time = DateTime.Now;

					if (isDoubleClick) {
						EditorViewHost host = this.Parent as EditorViewHost;
						if (host != null) {

							// Get the editor
							SyntaxEditor editor = (SyntaxEditor)Windows.Media.VisualTreeHelperExtended.GetAncestor(host, typeof(SyntaxEditor));
	
							if (editor != null) {
								if (this.Orientation == System.Windows.Controls.Orientation.Horizontal) {
									if (editor.HorizontalSplitPercentage <= .1) {
										editor.HorizontalSplitPercentage = .5;
									}
									else {
										editor.HasHorizontalSplit = false;
									}
								}
								else {
									if (editor.VerticalSplitPercentage <= .1) {
										editor.VerticalSplitPercentage = .5;
									}
									else {
										editor.HasVerticalSplit = false;
									}
								}

								e.Handled = true;
							}
						}
					}
				}
			}
			else {
				throw new ArgumentNullException("e");
			}
			base.OnMouseLeftButtonDown(e);
		}

		/// <summary>
		/// Gets or sets the orientation of the EditorViewSplitter.
		/// </summary>
		/// <value>The orientation.</value>
		/// <remarks>This is a dependency property.</remarks>
		public Orientation Orientation {
			get { return (Orientation)GetValue(OrientationProperty); }
			set { SetValue(OrientationProperty, value); }
		}
	}
}
