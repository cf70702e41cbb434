namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

	/// <summary>
	/// Represents an action that converts the current selection to lowercase.
	/// </summary>
	/// <remarks>
	/// Is mapped to the following default keys: None
	/// </remarks>
	public class MakeLowercaseAction : ChangeCharacterCasingAction {

		#region Properties

		/// <summary>
		/// Gets the character casing to apply.
		/// </summary>
		/// <value>A <see cref="CharacterCasing"/> value.</value>
		protected override CharacterCasing Casing {
			get { return CharacterCasing.Lower; }
		}

		#endregion
	}
}
