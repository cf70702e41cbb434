namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;

/// <summary>
/// Specifies the placement of an <see cref="IPrinterViewMargin"/>.
/// </summary>
public enum PrinterViewMarginPlacement
{
	/// <summary>
	/// The margin is located on the left.
	/// </summary>
	Left,

	/// <summary>
	/// The margin is located on the top.
	/// </summary>
	Top,

	/// <summary>
	/// The margin is located on the right.
	/// </summary>
	Right,

	/// <summary>
	/// The margin is located on the bottom.
	/// </summary>
	Bottom,
}
