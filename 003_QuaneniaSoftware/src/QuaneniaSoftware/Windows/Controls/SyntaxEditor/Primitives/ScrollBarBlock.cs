using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
	/// <summary>
	/// Provides a splitter box drawn in the intersection of scrollbars.
	/// </summary>
	[DesignTimeVisible(false)]
	public class ScrollBarBlock : ContentControl {

		/// <summary>
		/// Static <see cref="ScrollBarBlock"/> constructor.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static ScrollBarBlock() {
			IsTabStopProperty.OverrideMetadata(typeof(ScrollBarBlock), new FrameworkPropertyMetadata(false));
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(ScrollBarBlock), new FrameworkPropertyMetadata(typeof(ScrollBarBlock)));
			UIElement.FocusableProperty.OverrideMetadata(typeof(ScrollBarBlock), new FrameworkPropertyMetadata(false));
		}

	}
}
