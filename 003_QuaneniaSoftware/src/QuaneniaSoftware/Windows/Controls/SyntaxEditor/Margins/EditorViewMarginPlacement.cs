namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;

/// <summary>
/// Specifies the placement of an <see cref="IEditorViewMargin"/>.
/// </summary>
public enum EditorViewMarginPlacement
{
	/// <summary>
	/// The margin is located on the left of the scrollable area.
	/// </summary>
	ScrollableLeft,

	/// <summary>
	/// The margin is located on the top of the scrollable area.
	/// </summary>
	ScrollableTop,

	/// <summary>
	/// The margin is located on the right of the scrollable area.
	/// </summary>
	ScrollableRight,

	/// <summary>
	/// The margin is located on the bottom of the scrollable area.
	/// </summary>
	ScrollableBottom,

	/// <summary>
	/// The margin is located on the left of the hosting view.
	/// </summary>
	FixedLeft,

	/// <summary>
	/// The margin is located on the top of the hosting view.
	/// </summary>
	FixedTop,

	/// <summary>
	/// The margin is located on the right of the hosting view.
	/// </summary>
	FixedRight,

	/// <summary>
	/// The margin is located on the bottom of the hosting view.
	/// </summary>
	FixedBottom,
}
