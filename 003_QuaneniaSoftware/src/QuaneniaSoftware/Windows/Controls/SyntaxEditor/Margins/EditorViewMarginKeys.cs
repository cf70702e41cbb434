namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;

/// <summary>
/// Defines keys for <see cref="IEditorViewMargin"/> instances.
/// </summary>
public static class EditorViewMarginKeys
{
	/// <summary>
	/// Represents the Indicator margin.
	/// </summary>
	public const string Indicator = "Indicator";

	/// <summary>
	/// Represents the Line Number margin.
	/// </summary>
	public const string LineNumber = "Line Number";

	/// <summary>
	/// Represents the Outlining margin.
	/// </summary>
	public const string Outlining = "Outlining";

	/// <summary>
	/// Represents the Ruler margin.
	/// </summary>
	public const string Ruler = "Ruler";

	/// <summary>
	/// Represents the Selection margin.
	/// </summary>
	public const string Selection = "Selection";

	/// <summary>
	/// Represents the Word-Wrap margin.
	/// </summary>
	public const string WordWrapGlyph = "Word-Wrap Glyph";
}
