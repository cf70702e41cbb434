using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;
namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// An action that cuts the selection to the clipboard.
	/// </summary>
	public class CutToClipboardAction : EditActionBase
	{
		/// <summary>
		/// Gets whether to append to the clipboard.
		/// </summary>
		protected virtual bool Append {
			get { return false; }
		}

		/// <summary>
		/// Returns a value indicating whether the action can be executed based on a specific context.
		/// </summary>
		/// <param name="view">The target view to perform the action on.</param>
		public override bool CanExecute(IEditorView view)
		{
			if (view == null)
				throw new ArgumentNullException("view");
			return !view.SyntaxEditor.Document.IsReadOnly;
		}

		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="view">The target view to perform the action on.</param>
		public override void Execute(IEditorView view)
		{
			if (view == null)
				throw new ArgumentNullException("view");

			CopyToClipboardAction.CopySelectionToClipboard(view, Append, true, false);
		}
	}
}
