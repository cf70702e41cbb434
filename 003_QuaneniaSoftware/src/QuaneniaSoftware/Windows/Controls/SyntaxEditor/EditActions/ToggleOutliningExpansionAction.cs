using System;
using QuaneniaSoftware.ComponentModel;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Clipboard;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using QuaneniaSoftware.Windows.Input;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {
	/// <summary>
	/// Represents an edit action that toggles the outlining expansion.
	/// </summary>
	public class ToggleOutliningExpansionAction : EditActionBase {
		
		/// <summary>
		/// Gets a value indicating whether the action can be executed.
		/// </summary>
		/// <param name="view">An <see cref="IEditorView"/> indicating the view on which the current edit action is being performed.</param>
		/// <returns>
		/// <see langword="true"/> if the action can be executed; otherwise, <see langword="false"/>.
		/// </returns>
		public override bool CanExecute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			// Ensure there is a current document & outlining manager
			IEditorDocument document = view.SyntaxEditor.Document;
			if ((document == null) || (document.OutliningManager == null))
				return false;

			return (document.OutliningManager.ActiveMode != OutliningMode.None);
		}

		/// <summary>
		/// Executes the current command.
		/// </summary>
		/// <param name="view">An <see cref="IEditorView"/> indicating the view on which the current edit action is being performed.</param>
		public override void Execute(IEditorView view) { 
			if (view == null) throw new ArgumentNullException("view");

			// Ensure there is a current outlining manager
			IOutliningManager outliningManager = view.SyntaxEditor.Document.OutliningManager;
			if (outliningManager == null)
				return;
			
			// Toggle outlining expansion
			outliningManager.ToggleOutliningExpansion(new TextSnapshotOffset(view.CurrentSnapshot, view.Selection.EndOffset));
		}
	}
}
