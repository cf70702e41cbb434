using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Input;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

	/// <summary>
	/// Represents an edit action that formats the entire document.
	/// </summary>
	public class FormatDocumentAction : EditActionBase {

		/// <summary>
		/// Gets a value indicating whether the action can be executed.
		/// </summary>
		/// <param name="view">An <see cref="IEditorView"/> indicating the view on which the current edit action is being performed.</param>
		/// <returns>
		/// <see langword="true"/> if the action can be executed; otherwise, <see langword="false"/>.
		/// </returns>
		public override bool CanExecute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			// Ensure there is a current document
			IEditorDocument document = view.SyntaxEditor.Document;
			if (document != null) {
				if (document.Language != null)
					return (document.Language.GetTextFormatter() != null);
			}

			return false;
		}

		/// <summary>
		/// Executes the current command.
		/// </summary>
		/// <param name="view">An <see cref="IEditorView"/> indicating the view on which the current edit action is being performed.</param>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			// Ensure there is a current document
			ICodeDocument document = view.SyntaxEditor.Document;
			if (document == null)
				return;

			// Ensure it has a language
			if (document.Language == null)
				return;

			// Ensure it has a text formatter
			ITextFormatter textFormatter = document.Language.GetTextFormatter();
			if (textFormatter == null)
				return;

			// Format the document
			textFormatter.Format(view.CurrentSnapshot.SnapshotRange);
		}
	}
}
