namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;

/// <summary>
/// Handles the creation of <see cref="IPrinterViewMargin"/> instances for a <see cref="IPrinterView"/>.
/// </summary>
public interface IPrinterViewMarginFactory
{
	/// <summary>
	/// Creates new <see cref="IPrinterViewMargin"/> instances for a view.
	/// </summary>
	/// <param name="view">A reference to the view.</param>
	/// <returns>A collection of <see cref="IPrinterViewMargin"/> instances.</returns>
	IPrinterViewMarginCollection CreateMargins(IPrinterView view);
}
