namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;

/// <summary>
/// Represents a <see cref="WpfTextView"/> margin.
/// </summary>
public interface IEditorViewMargin : ITextViewMargin
{
	/// <summary>
	/// Returns the placement of the margin.
	/// </summary>
	EditorViewMarginPlacement Placement { get; }
}
