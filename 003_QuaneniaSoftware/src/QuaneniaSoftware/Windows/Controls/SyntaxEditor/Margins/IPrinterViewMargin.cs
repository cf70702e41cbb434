namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;

/// <summary>
/// Represents a <see cref="WpfTextPrinterView"/> margin.
/// </summary>
public interface IPrinterViewMargin : ITextViewMargin
{
	/// <summary>
	/// Returns the placement of the margin.
	/// </summary>
	PrinterViewMarginPlacement Placement { get; }
}
