namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Identifies a boolean filter operation.
	/// </summary>
	public enum BooleanFilterOperation {

		/// <summary>
		/// Applies to equals comparisons.
		/// </summary>
		Equals,

		/// <summary>
		/// Applies to not equals comparisons.
		/// </summary>
		NotEquals,

		/// <summary>
		/// Applies to bit-wise AND comparisons.
		/// </summary>
		And,

		/// <summary>
		/// Applies to bit-wise OR comparisons.
		/// </summary>
		Or,

		/// <summary>
		/// Applies to bit-wise XOR comparisons.
		/// </summary>
		Xor,
	}
}
