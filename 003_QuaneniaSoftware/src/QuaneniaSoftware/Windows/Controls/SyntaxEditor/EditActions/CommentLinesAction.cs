namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {
	using System;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

	/// <summary>
	/// Represents the action to comment a line.
	/// </summary>
	public class CommentLinesAction : EditActionBase {

		/// <summary>
		/// Returns a value indicating whether the action can be executed at the specified view.
		/// </summary>
		/// <param name="view">An <see cref="IEditorView"/> interface.</param>
		/// <returns>
		/// <c>True</c> if the action can be executed at the specified view; otherwise, <c>false</c>.
		/// </returns>
		public override bool CanExecute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			// Return false if there's no language service
			ICodeDocument document = view.SyntaxEditor.Document;
			if (document == null) return false;
			if (document.Language == null) return false;

			// Return true if the language has a line commenter
			return (document.Language.GetService<ILineCommenter>() != null);
		}

		/// <summary>
		/// Executes the single editor action.
		/// </summary>
		/// <param name="view">An <see cref="IEditorView"/> interface.</param>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			// Get the document
			ICodeDocument document = view.SyntaxEditor.Document;
			if (document == null) return;

			// Get the language
			if (document.Language == null) return;

			// Get the line commenter
			ILineCommenter lineCommenter = document.Language.GetService<ILineCommenter>();
			if (lineCommenter == null) return;

			try {
				view.SyntaxEditor.BeginUpdate();
				IEditorViewSelectionState selectionState = view.Selection.CaptureState();
			
				// Comment the lines
				lineCommenter.Comment(new TextSnapshotRange(view.CurrentSnapshot, view.Selection.TextRange), new EditorViewTextChangeOptions(view) { CheckReadOnly = true });

				selectionState.Restore();
			} finally {
				view.SyntaxEditor.EndUpdate();
			}
		}
	}
}
