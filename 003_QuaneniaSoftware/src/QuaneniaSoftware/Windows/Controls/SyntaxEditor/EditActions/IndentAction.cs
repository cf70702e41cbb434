namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {
	using System;
	using System.Collections.Generic;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

	/// <summary>
	/// Represents an action that indents the current selection.
	/// </summary>
	/// <remarks>
	/// Is mapped to the following default keys: None
	/// </remarks>
	public class IndentAction : EditActionBase {

		/// <summary>
		/// Gets a string, made up of the appropriate amount of indent characters, for the specified offset.
		/// </summary>
		/// <param name="view">The editor view.</param>
		/// <param name="offset">The offset within the document to calculate for.  If -1, will calculate the value without taking into account previous text on the line.</param>
		/// <returns>The indent string.</returns>
		internal static string GetIndentString(IEditorView view, int offset) {
			if (view == null) return "\t";

			if (offset == -1) {
				if (view.SyntaxEditor.Document.AutoConvertTabsToSpaces)
					return new string(' ', view.SyntaxEditor.Document.TabSize);
				else
					return new string('\t', 1);
			}

			if (view.SyntaxEditor.Document.AutoConvertTabsToSpaces) {
				TextPosition textPosition = view.OffsetToPosition(offset);
				return new string(' ', view.SyntaxEditor.Document.TabSize - (view.GetCharacterColumn(textPosition) % view.SyntaxEditor.Document.TabSize));
			}
			else
				return new string('\t', 1);
		}

		/// <summary>
		/// Inserts the specified text at the start of each line within the text ranges.
		/// </summary>
		/// <param name="snapshot">The snapshot to change.</param>
		/// <param name="textRanges">The text ranges whose lines are changed.</param>
		/// <param name="options">The text change options.</param>
		/// <param name="text">The text to insert.</param>
		/// <returns><c>true</c> if the change was applied; otherwise, <c>false</c>.</returns>
		private static bool InsertText(ITextSnapshot snapshot, TextRange[] textRanges, ITextChangeOptions options, string text) {
			options.OffsetDelta = TextChangeOffsetDelta.Forward;
			ITextChange textChange = snapshot.CreateTextChange(QuaneniaSoftware.Text.TextChangeTypes.Indent, options);
			ITextBufferReader reader = snapshot.GetReader(0).BufferReader;
			for (int i = 0; i < textRanges.Length; i++) {
				TextRange textRange = textRanges[i];

				reader.Offset = textRange.StartOffset;
				while (reader.Offset < textRange.EndOffset) {
					if (reader.Peek() != '\n')
						textChange.InsertText(reader.Offset, text);
					reader.ReadThrough('\n', textRange.EndOffset);
				}
			}
			return textChange.Apply();
		}

		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="view">The editor view the action is targeted towards.</param>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			List<TextRange> textRanges = new List<TextRange>();
			string indentString = GetIndentString(view, -1);

			bool isMultiLineBlock = false;
			if (view.Selection.Mode == SelectionModes.Block) {
				TextPositionRange positionRange = view.Selection.PositionRange;
				isMultiLineBlock = (positionRange.Lines > 1);
			}

			if (isMultiLineBlock) {
				// Indent each line of the block selection
				textRanges.AddRange(view.Selection.GetTextRanges());
			}
			else {
				TextPosition firstPosition = view.Selection.FirstPosition;
				TextPosition lastPosition = view.Selection.LastPosition;

				// Skip a last line that the selection only touches at its start
				if ((firstPosition.Line < lastPosition.Line) && (lastPosition.Character == 0))
					lastPosition = new TextPosition(lastPosition.Line - 1, 0);

				textRanges.Add(new TextRange(view.GetViewLine(firstPosition).StartOffset, view.GetViewLine(lastPosition).EndOffset));
			}

			if (textRanges.Count <= 0)
				return;

			try {
				view.SyntaxEditor.BeginUndoGroup();
				IEditorViewSelectionState selectionState = view.Selection.CaptureState();

				if (InsertText(view.CurrentSnapshot, textRanges.ToArray(), new EditorViewTextChangeOptions(view) { CheckReadOnly = true }, indentString))
					selectionState.Restore();
			}
			finally {
				view.SyntaxEditor.EndUndoGroup();
			}
		}
	}
}
