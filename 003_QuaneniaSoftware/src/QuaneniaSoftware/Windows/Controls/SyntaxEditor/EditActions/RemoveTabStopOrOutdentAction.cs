using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System;
using System.Diagnostics.CodeAnalysis;
namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// An action that removes spaces or tabs until the caret has reached the previous tab stop but does not delete non-white space characters.  Falls back to <see cref="OutdentAction"/> for multi-line selections.
	/// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Outdent")]
	public class RemoveTabStopOrOutdentAction : OutdentAction
	{
		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="view">The target view to perform the action on.</param>
		public override void Execute(IEditorView view)
		{
			// Validate
			if (view == null)
				throw new ArgumentNullException("view");

			// If the selection spans multiple lines, perform a default outdent
			var selection = view.Selection.PositionRange;
			if (selection.Lines != 1) {
				base.Execute(view);
				return;
			}

			// Nothing to remove when the caret is in virtual space
			if (view.IsVirtualCharacter(view.Selection.FirstPosition, false))
				return;

			int tabSize = view.SyntaxEditor.Document.TabSize;
			int firstOffset, endOffset = view.Selection.FirstOffset;
			firstOffset = endOffset;
			var reader = view.CurrentSnapshot.GetReader(endOffset);

			// Move back over whitespace on this line until the previous tab stop is reached
			while (!reader.IsAtSnapshotLineStart) {
				char charBack = reader.ReadCharacterReverse();
				if ((charBack != '\t') && (charBack != ' '))
					break;

				firstOffset = reader.Offset;
				int column = view.GetCharacterColumn(reader.Offset);
				if ((column % tabSize) == 0)
					break;
			}

			if (firstOffset >= endOffset)
				return;

			var textChange = reader.Snapshot.CreateTextChange(TextChangeTypes.Outdent, new EditorViewTextChangeOptions(this) { CheckReadOnly = true });
			textChange.DeleteText(new TextRange(firstOffset, endOffset));
			textChange.Apply();
		}
	}
}
