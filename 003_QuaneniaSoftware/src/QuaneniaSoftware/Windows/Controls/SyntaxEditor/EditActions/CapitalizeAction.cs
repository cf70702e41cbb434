namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {
	using QuaneniaSoftware.Text;

	/// <summary>
	/// Represents an action that capitalizes the text in the current selection.
	/// </summary>
	/// <remarks>
	/// Is mapped to the following default keys: None
	/// </remarks>
	public class CapitalizeAction : ChangeCharacterCasingAction {

		#region Properties

		/// <summary>
		/// Gets the character casing to apply.
		/// </summary>
		/// <value>A <see cref="CharacterCasing"/> value.</value>
		protected override CharacterCasing Casing {
			get { return CharacterCasing.Capitalize; }
		}

		#endregion
	}
}
