namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {
	using System;
	using System.Text;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

	/// <summary>
	/// Represents an action that changes the case of the character containing the current selection.
	/// </summary>
	/// <remarks>
	/// Is mapped to the following default keys: None
	/// </remarks>
	public abstract class ChangeCharacterCasingAction : EditActionBase {

		#region Properties

		/// <summary>
		/// Gets the character casing to apply.
		/// </summary>
		/// <value>A <see cref="CharacterCasing"/> value.</value>
		protected abstract CharacterCasing Casing {
			get;
		}

		#endregion

		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="view">The editor view the action is targeted towards.</param>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");

			// Cache relative view variables
			TextPositionRange positionRange = view.Selection.PositionRange;
			SelectionModes selectionMode = view.Selection.Mode;
			bool hadSelection = false;

			if (view.Selection.Length == 0) {
				// If at the end of the document, there is nothing to change
				if (view.Selection.EndOffset == view.CurrentSnapshot.Length) {
					return;
				}

				// If at a virtual character, there is nothing to change
				if (view.IsVirtualCharacter(positionRange.EndPosition, false)) {
					return;
				}

				// Select the next character
				view.Selection.SelectRange(new TextRange(view.Selection.EndOffset, view.Selection.EndOffset + 1));
			}
			else {
				hadSelection = true;
			}

			// Get the current text
			string text = view.SelectedText;

			switch (this.Casing) {
			case CharacterCasing.Upper:
				text = text.ToUpper(System.Globalization.CultureInfo.CurrentCulture);
				break;
			case CharacterCasing.Lower:
				text = text.ToLower(System.Globalization.CultureInfo.CurrentCulture);
				break;
			default: {
				// Detect transition from non-alpha to alpha
				bool isAtStart = true;

				// Check whether the preceding character is a letter
				if (view.Selection.FirstOffset > 0) {
					isAtStart = !char.IsLetter(view.CurrentSnapshot[view.Selection.FirstOffset - 1]);
				}

				StringBuilder stringBuilder = new StringBuilder();
				string originalText = text;
				int textLength = 0;
				while (textLength < originalText.Length) {
					char c = originalText[textLength];

					// Check if we are at the start of a word
					if (!isAtStart) {
						// We are not at the start of a word

						// Check for alpha
						if (!char.IsLetter(c)) {
							isAtStart = true;
						}

						// Add to string
						stringBuilder.Append(c);
					}
					else {
						// We are at the start of a word

						// Check for alpha
						if (char.IsLetter(c)) {
							stringBuilder.Append(char.ToUpper(c, System.Globalization.CultureInfo.CurrentCulture));            // Force to upper case since we are at first letter
							isAtStart = false;
						}
						else {
							stringBuilder.Append(c);
						}
					}
					textLength++;
				}
				text = stringBuilder.ToString();
				break;
			}
			}

			try {
				view.SyntaxEditor.BeginUndoGroup();

				EditorViewTextChangeOptions options;
				if (view.ReplaceSelectedText(QuaneniaSoftware.Text.TextChangeTypes.ChangeCase, text, options = new EditorViewTextChangeOptions(view) { CheckReadOnly = true, VirtualCharacterFill = false, IsBlock = (selectionMode == SelectionModes.Block) })) {
					if (hadSelection) {
						view.Selection.SelectRange(positionRange, selectionMode);
					}
				}
			}
			finally {
				view.SyntaxEditor.EndUndoGroup();
			}
		}
	}
}
