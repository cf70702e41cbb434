namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {
	using System;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;


	/// <summary>
	/// Converts spaces to tabs.
	/// </summary>
	public class ConvertSpacesToTabsAction : EditActionBase {

		/// <summary>
		/// Converts spaces to tabs.
		/// </summary>
		private static void ProcessLine(ITextBufferReader reader, TextRange range, ITextChange textChange, int tabSize, bool singleStepUndo) {
			bool hitNonSpace = false;
			int spaceCount = 0;
			int column = 0;

			// Process the line
			range.Normalize();
			reader.Offset = range.StartOffset;
			while (reader.Offset < range.EndOffset) {

				// Read the character;
				char c = reader.Read();

				// If a newline character, reset for next line
				if (c == '\n') {
					hitNonSpace = false;
					spaceCount = 0;
					column = 0;
					continue;
				}

				// If a space character that may be converted...
				if ((c == ' ') && ((!hitNonSpace) || (!singleStepUndo))) {
					spaceCount++;
				}

				// Otherwise, a tab or another character...
				else {
					if (spaceCount > 0) {
						// Spaces preceding a tab are absorbed by the tab
						if (c == '\t')
							textChange.DeleteText(reader.Offset - spaceCount - 1, spaceCount);
						spaceCount = 0;
					}

					// A tab moves to the next tab stop
					if (c == '\t')
						column = tabSize - 1;
					else
						hitNonSpace = true;
				}

				// If a tab stop has been reached...
				if (++column == tabSize) {
					// Replace the spaces that fill the whole tab stop with a tab
					if ((spaceCount > 0) && (spaceCount == column))
						textChange.ReplaceText(reader.Offset - spaceCount, spaceCount, new String('\t', spaceCount / tabSize) + new String(' ', spaceCount % tabSize));

					// Reset for the next tab stop
					spaceCount = 0;
					column = 0;
				}
			}
		}

		/// <summary>
		/// Converts the specified spaces to tabs.
		/// </summary>
		internal static bool ConvertSnapshotSpacesToTabs(ITextSnapshot snapshot, TextRange[] ranges, ITextChangeOptions options, int tabSize, bool singleStepUndo) {
			options.OffsetDelta = TextChangeOffsetDelta.SequentialOnly;

			// Create the text change
			ITextChange textChange = snapshot.CreateTextChange(TextChangeTypes.ConvertSpacesToTabs, options);

			// Create a reader
			ITextBufferReader reader = snapshot.GetReader(0).BufferReader;

			// Process all of the lines
			foreach (TextRange range in ranges)
				ProcessLine(reader, range, textChange, tabSize, singleStepUndo);

			// Apply the change
			return textChange.Apply();
		}

		/// <summary>
		/// Executes the single editor action.
		/// </summary>
		/// <param name="view">An <see cref="IEditorView"/> interface.</param>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			// Convert a single line if there is no selection
			if (view.Selection.Length <= 0) {

				// Get the current line
                int lineIndex = view.CurrentSnapshot.Lines.IndexOf(view.Selection.EndOffset);
				ITextSnapshotLine line = view.CurrentSnapshot.Lines[lineIndex];

				// Make sure the line is not empty
				if (line.Length <= 0) return;

				ConvertSnapshotSpacesToTabs(view.CurrentSnapshot, new TextRange[] { ((ITextRangeProvider)line).TextRange }, new EditorViewTextChangeOptions(view) { CheckReadOnly = true, RetainSelection = true }, ((ITextDocument)view.SyntaxEditor.Document).TabSize, false);
				return;
			}

			// Otherwise convert the selected text
			try {
				view.SyntaxEditor.BeginUpdate();

				// MakeTextChange
				IEditorViewSelectionState selectionState = view.Selection.CaptureState();
				if (ConvertSnapshotSpacesToTabs(view.CurrentSnapshot, view.Selection.GetTextRanges(), new EditorViewTextChangeOptions(view) { CheckReadOnly = true }, ((ITextDocument)view.SyntaxEditor.Document).TabSize, false)) {
					selectionState.Restore();
				}
			} finally {
				view.SyntaxEditor.EndUpdate();
			}
		}
	}
}
