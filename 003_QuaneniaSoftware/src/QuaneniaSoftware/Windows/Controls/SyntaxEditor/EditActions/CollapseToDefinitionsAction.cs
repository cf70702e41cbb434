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
	/// Represents an edit action that collapses outlined regions to definitions.
	/// </summary>
	public class CollapseToDefinitionsAction : EditActionBase {
		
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

			if (document.OutliningManager.ActiveMode != OutliningMode.None) {
				// Ensure the current language has an outliner
				if (document.Language != null)
					return (document.Language.GetService<IOutliner>() != null);
			}

			return false;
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

			// Make sure automatic outlining is active
			if (outliningManager.ActiveMode != OutliningMode.Automatic)
				outliningManager.ActiveMode = OutliningMode.Automatic;
			
			// Collapse to definitions
			outliningManager.CollapseToDefinitions();
		}
	}
}
