namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {
	using System;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Formatting;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

	/// <summary>
	/// Represents the action that backspaces the caret of an <see cref="IEditorView"/>.
	/// </summary>
	public class BackspaceAction : EditActionBase {

		/// <summary>
		/// Executes the single editor action.
		/// </summary>
		/// <param name="view">An <see cref="IEditorView"/> interface.</param>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			// Determine whether a selection exists
			TextRange normalizedSelectionRange = view.Selection.TextRange.NormalizedTextRange;
			if (normalizedSelectionRange.Length > 0) {
				view.DeleteSelectedText(TextChangeTypes.Delete, new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
				return;
			}

			// If the selection only spans virtual space, collapse it
			if (!view.Selection.IsZeroLength) {
				view.Selection.StartPosition = view.Selection.FirstPosition;
				return;
			}

			// Prevents backspace logic if there's no text preceeding the caret
			if (normalizedSelectionRange.EndOffset == 0) return;

			// Determine whether previous text is left-pad filled
			string fillString = view.GetVirtualCharacterFillString(view.Selection.EndPosition, true);

			// If previous text is left-pad filled...
			if (!String.IsNullOrEmpty(fillString)) {
				int leftPadFillLength = 1;

				// Check for tab characters since the formatter only reports space characters as filled characters
				if (fillString.EndsWith("\t", StringComparison.OrdinalIgnoreCase))
					leftPadFillLength = ((ITextDocument)view.SyntaxEditor.Document).TabSize;

				int newSelectionCharacter = view.Selection.EndPosition.Character - leftPadFillLength;
				view.Selection.StartPosition = new TextPosition(view.Selection.EndPosition.Line, Math.Max(0, newSelectionCharacter));
			}

			// Otherwise, virtual space is not present or not left-pad filled, so delete normal character(s)
			else {
				int newStartOffset = Math.Max(1, normalizedSelectionRange.EndOffset - Helper.GetCodeUnitAlignedOffset(view, new TextSnapshotOffset(view.CurrentSnapshot, normalizedSelectionRange.EndOffset - 1), true));
				((ITextDocument)view.SyntaxEditor.Document).DeleteText(TextChangeTypes.Backspace, normalizedSelectionRange.EndOffset - newStartOffset, newStartOffset, new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
			}
		}
	}

	/// <summary>
	/// Represents the action that backspaces the caret of an <see cref="IEditorView"/> to the start of the previous word, if any.
	/// </summary>
	public class BackspaceToPreviousWordAction : EditActionBase {

		/// <summary>
		/// Executes the single editor action.
		/// </summary>
		/// <param name="view">An <see cref="IEditorView"/> interface.</param>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			// Determine whether a selection exists
			TextRange normalizedSelectionRange = view.Selection.TextRange.NormalizedTextRange;
			if (normalizedSelectionRange.Length > 0) {
				view.DeleteSelectedText(TextChangeTypes.Delete, new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
				return;
			}

			// If the selection only spans virtual space, collapse it
			if (!view.Selection.IsZeroLength) {
				view.Selection.StartPosition = view.Selection.FirstPosition;
				return;
			}

			// If the caret is on a virtual line, move the cursor to the start of the line
			if (view.IsVirtualLine(view.Selection.EndPosition.Line)) {
				view.Selection.StartPosition = new TextPosition(view.Selection.EndPosition.Line, 0);
				return;
			}

			// Prevents backspace logic if there's no text preceeding the caret
			if (normalizedSelectionRange.EndOffset == 0) return;

			// Get the start of the previous word
			int previousWordStartOffset = view.FindPreviousWordStart();
			int newStartOffset = Helper.GetCodeUnitAlignedOffset(view, new TextSnapshotOffset(view.CurrentSnapshot, previousWordStartOffset), false);

			// If the aligned start offset is not before the caret, align the other way
			if (newStartOffset >= normalizedSelectionRange.EndOffset)
				newStartOffset = Math.Min(normalizedSelectionRange.EndOffset, Helper.GetCodeUnitAlignedOffset(view, new TextSnapshotOffset(view.CurrentSnapshot, previousWordStartOffset), true));

			// Do the backspace
			((ITextDocument)view.SyntaxEditor.Document).DeleteText(TextChangeTypes.Delete, newStartOffset, normalizedSelectionRange.EndOffset - newStartOffset, new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
		}
	}
}
