using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// An action that outdents the selected text by one tab stop.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Outdent")]
	public class OutdentAction : EditActionBase
	{
		private static bool Outdent(IEditorViewLine viewLine, Range[] ranges, ITextChangeOptions options, int tabSize)
		{
			IEditorView view = viewLine.View;

			var snapshot = view.CurrentSnapshot;
			options.OffsetDelta = TextChangeOffsetDelta.SequentialOnly;
			ITextChange textChange = snapshot.CreateTextChange(TextChangeTypes.Outdent, options);
			var reader = snapshot.GetReader(0);
			var currentViewLine = viewLine;

			for (int i = 0; i < ranges.Length; i++) {
				int startPosition = currentViewLine.CharacterIndexToOffset(ranges[i].Min);
				int endOffset = startPosition;
				reader.Offset = startPosition;

				// Move back over whitespace until the previous tab stop is reached
				while (!reader.IsAtSnapshotLineStart) {
					char text = reader.ReadCharacterReverse();
					if ((text != '\t') && (text != ' '))
						break;

					endOffset = reader.Offset;
					int targetColumn = view.GetCharacterColumn(reader.Offset);
					if (targetColumn % tabSize == 0)
						break;
				}

				// Every line must have whitespace to remove
				if (endOffset >= startPosition)
					return false;

				textChange.DeleteText(new TextRange(endOffset, startPosition));

				currentViewLine = currentViewLine.NextLine;
			}

			return textChange.Apply();
		}

		private static bool Outdent(ITextSnapshot snapshot, TextRange[] ranges, ITextChangeOptions options, int tabSize)
		{
			options.OffsetDelta = TextChangeOffsetDelta.SequentialOnly;
            var textChange = snapshot.CreateTextChange(TextChangeTypes.Outdent, options);
			var reader = snapshot.GetReader(0).BufferReader;

			for (int i = 0; i < ranges.Length; i++) {
				TextRange range = ranges[i];
				reader.Offset = range.StartOffset;

				while (reader.Offset < range.EndOffset) {
					int endOffset = reader.Offset;
					int tabCount = tabSize;
					while (reader.Offset < range.EndOffset) {
						char text = reader.Peek();
						if (text == ' ') {
							reader.Read();
							tabCount--;
							if (tabCount > 0)
								continue;
							break;
						}
						if (text == '\t')
							reader.Read();

						break;
					}

					if (endOffset < reader.Offset)
						textChange.DeleteText(new TextRange(endOffset, reader.Offset));

					reader.ReadThrough('\n', range.EndOffset);
				}
			}

			return textChange.Apply();
		}

		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="view">The target view to perform the action on.</param>
		public override void Execute(IEditorView view)
		{
			// Validate
			if (view == null)
				throw new ArgumentNullException("view");

			Range[] blockSelectionLines = null;
			IEditorViewLine singleViewLine = null;
			List<TextRange> textRanges = null;
			TextPosition firstPosition, lastPosition;

			IEditorViewSelectionState state;

			// If in block mode over multiple lines, pre-fetch some information
			if (view.Selection.Mode == SelectionModes.Block) {
				TextPositionRange selection = view.Selection.PositionRange;
				if (selection.Lines > 1) {
					blockSelectionLines = view.Selection.GetCharacterIndexRanges(false, 1);
					if (blockSelectionLines == null)
						return;

					singleViewLine = view.GetViewLine(view.Selection.FirstPosition);
				}
			}

			// Otherwise outdent the lines covered by the selection, excluding a last line where the selection ends at its start
			if (singleViewLine == null) {
				textRanges = new List<TextRange>();
				firstPosition = view.Selection.FirstPosition;
				lastPosition = view.Selection.LastPosition;
				if ((firstPosition.Line < lastPosition.Line) && (lastPosition.Character == 0))
					lastPosition = new TextPosition(lastPosition.Line - 1, 0);

				TextRange range = new TextRange(view.GetViewLine(firstPosition).StartOffset, view.GetViewLine(lastPosition).EndOffset);
				textRanges.Add(range);
			}

			try {
				view.SyntaxEditor.BeginUpdate();

				state = view.Selection.CaptureState();

				// Perform text changes

				if ((singleViewLine != null) && (blockSelectionLines != null)) {
					if (Outdent(singleViewLine, blockSelectionLines, new EditorViewTextChangeOptions(view) { CheckReadOnly = true }, view.SyntaxEditor.Document.TabSize)) {
						state.Restore();
					}
				}
				else {
					if (Outdent(view.CurrentSnapshot, textRanges.ToArray(), new EditorViewTextChangeOptions(view) { CheckReadOnly = true }, view.SyntaxEditor.Document.TabSize)) {
						state.Restore();
					}
				}
			}
			finally {
				view.SyntaxEditor.EndUpdate();
			}
		}
	}
}
