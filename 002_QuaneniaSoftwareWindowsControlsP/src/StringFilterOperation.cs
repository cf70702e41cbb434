namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {

	/// <summary>
	/// Identifies a text filter operation.
	/// </summary>
	public enum StringFilterOperation {

		/// <summary>
		/// Applies to equals comparisons.
		/// </summary>
		Equals,

		/// <summary>
		/// Applies to not equals comparisons.
		/// </summary>
		NotEquals,

		/// <summary>
		/// Applies to contains comparisons.
		/// </summary>
		Contains,

		/// <summary>
		/// Applies to does not contain comparisons.
		/// </summary>
		NotContains,

		/// <summary>
		/// Applies to starts with comparisons.
		/// </summary>
		StartsWith,

		/// <summary>
		/// Applies to not starts with comparisons.
		/// </summary>
		NotStartsWith,

		/// <summary>
		/// Applies to ends with comparisons.
		/// </summary>
		EndsWith,

		/// <summary>
		/// Applies to not ends with comparisons.
		/// </summary>
		NotEndsWith,

		/// <summary>
		/// Applies to regular expression matches.
		/// </summary>
		RegexMatch,

		/// <summary>
		/// Applies to not regular expression does not match.
		/// </summary>
		NotRegexMatch,
	}
}
