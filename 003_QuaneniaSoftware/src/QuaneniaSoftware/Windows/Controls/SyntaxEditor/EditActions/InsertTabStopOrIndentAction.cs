namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {
	using System;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

	/// <summary>
	/// Represents an action that, depending on the current selection and caret, either indents the current selection or replaces it with an indent if there is no selection.
	/// </summary>
	/// <remarks>
	/// Is mapped to the following default keys: None
	/// </remarks>
	public class InsertTabStopOrIndentAction : IndentAction {

		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="view">The editor view the action is targeted towards.</param>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			TextPositionRange textPositionRange = view.Selection.PositionRange;
			if (textPositionRange.Lines == 1) {
				view.ReplaceSelectedText(TextChangeTypes.Typing, GetIndentString(view, view.Selection.FirstOffset), new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
			}
			else {
				base.Execute(view);
			}
		}
	}
}
