namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
	/// <summary>
	/// An action that cuts the selection and appends to the clipboard.
	/// </summary>
	public class CutAndAppendToClipboardAction : CutToClipboardAction
	{
		/// <summary>
		/// Gets whether to append to the clipboard.
		/// </summary>
		protected override bool Append {
			get { return true; }
		}
	}
}
