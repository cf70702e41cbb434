using System;
using Helper = QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.Helper;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

	#region SelectBlockToNextWordAction

	/// <summary>
	/// Provides the "select block to next word" action.
	/// </summary>
	public class SelectBlockToNextWordAction : QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditActionBase {

		/// <summary>
		/// Executes the event response method.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException(global::Module.a("", 11));

			// Ensure block selection mode is valid
			if (!view.SyntaxEditor.IsSelectionModeAllowed(SelectionModes.Block))
				return;

			// Calculate the result
			int resultOffset = Helper.a(view, new QuaneniaSoftware.Text.TextSnapshotOffset(view.CurrentSnapshot, view.FindNextWordStart()), false);

			// Update the selection
			view.Selection.SelectRange(view.Selection.StartPosition, view.OffsetToPosition(resultOffset), SelectionModes.Block);
		}
	}

	#endregion

	#region SelectBlockToPreviousWordAction

	/// <summary>
	/// Provides the "select block to previous word" action.
	/// </summary>
	public class SelectBlockToPreviousWordAction : QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditActionBase {

		/// <summary>
		/// Executes the event response method.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException(global::Module.a("", 9));

			// Ensure block selection mode is valid
			if (!view.SyntaxEditor.IsSelectionModeAllowed(SelectionModes.Block))
				return;

			// Calculate the result
			int resultOffset = Helper.a(view, new QuaneniaSoftware.Text.TextSnapshotOffset(view.CurrentSnapshot, view.FindPreviousWordStart()), true);

			// Update the selection
			view.Selection.SelectRange(view.Selection.StartPosition, view.OffsetToPosition(resultOffset), SelectionModes.Block);
		}
	}

	#endregion

	#region SelectBlockUpAction

	/// <summary>
	/// Provides the "select block up" action.
	/// </summary>
	public class SelectBlockUpAction : QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditActionBase {

		/// <summary>
		/// Executes the event response method.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException(global::Module.a("", 15));

			// Ensure block selection mode is valid
			if (!view.SyntaxEditor.IsSelectionModeAllowed(SelectionModes.Block))
				return;

			view.Selection.SelectRange(new QuaneniaSoftware.Text.TextPositionRange(view.Selection.StartPosition, view.PositionFinder.GetPositionForLineDelta(view.Selection.EndPosition, -1, true, true)), SelectionModes.Block, false);
		}
	}

	#endregion

}
