namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;

/// <summary>
/// Handles the creation of <see cref="IEditorViewMargin"/> instances for a <see cref="IEditorView"/>.
/// </summary>
public interface IEditorViewMarginFactory
{
	/// <summary>
	/// Creates new <see cref="IEditorViewMargin"/> instances for a view.
	/// </summary>
	/// <param name="view">A reference to the view.</param>
	/// <returns>A collection of <see cref="IEditorViewMargin"/> instances.</returns>
	IEditorViewMarginCollection CreateMargins(IEditorView view);
}
