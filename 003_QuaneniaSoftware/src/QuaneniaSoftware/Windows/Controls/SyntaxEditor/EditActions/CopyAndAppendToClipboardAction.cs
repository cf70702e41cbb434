namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

	/// <summary>
	/// Represents an action that appends the current selection to the clipboard.
	/// </summary>
	/// <remarks>
	/// Is mapped to the following default keys: None
	/// </remarks>
	public class CopyAndAppendToClipboardAction : CopyToClipboardAction {

		/// <summary>
		/// Gets a value indicating whether to append the clipboard contents.
		/// </summary>
		/// <value><c>true</c> if the clipboard contents should be appended; otherwise, <c>false</c>.</value>
		protected override bool Append {
			get {
				return true;
			}
		}
	}
}
