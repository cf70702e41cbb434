namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;

/// <summary>
/// Defines keys for <see cref="IPrinterViewMargin"/> instances.
/// </summary>
public static class PrinterViewMarginKeys
{
	/// <summary>
	/// Represents the Page Title margin.
	/// </summary>
	public const string DocumentTitle = "Document Title";

	/// <summary>
	/// Represents the Line Number margin.
	/// </summary>
	public const string LineNumber = "Line Number";

	/// <summary>
	/// Represents the Page Number margin.
	/// </summary>
	public const string PageNumber = "Page Number";

	/// <summary>
	/// Represents the Word-Wrap Glyph margin.
	/// </summary>
	public const string WordWrapGlyph = "Word-Wrap Glyph";
}
