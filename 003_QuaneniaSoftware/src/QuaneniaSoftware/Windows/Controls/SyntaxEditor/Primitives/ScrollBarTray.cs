namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives
{
	using System.Windows;
	using System.Windows.Controls;
	using System.ComponentModel;
	using System.Diagnostics.CodeAnalysis;

	/// <summary>
	/// Represents a tray that displays scrollbars.
	/// </summary>
	[DesignTimeVisible(false)]
	public class ScrollBarTray : ContentControl {
		
		/// <summary>Identifies the <see cref="Orientation"/> dependency property.</summary>
		public static readonly DependencyProperty OrientationProperty;

		/// <summary>
		/// Static constructor.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static ScrollBarTray() {
			// Register dependency properties
			OrientationProperty = DependencyProperty.Register("Orientation", typeof(Orientation), typeof(ScrollBarTray), new FrameworkPropertyMetadata(Orientation.Horizontal));

			// Override metadata
			IsTabStopProperty.OverrideMetadata(typeof(ScrollBarTray), new FrameworkPropertyMetadata(false));
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ScrollBarTray), new FrameworkPropertyMetadata(typeof(ScrollBarTray)));
			FocusableProperty.OverrideMetadata(typeof(ScrollBarTray), new FrameworkPropertyMetadata(false));
		}

		/// <summary>
		/// Gets or sets the orientation of the scroll bars
		/// </summary>
		public Orientation Orientation {
			get { return (Orientation)GetValue(OrientationProperty); }
			set { SetValue(OrientationProperty, value); }
		}
	}
}
