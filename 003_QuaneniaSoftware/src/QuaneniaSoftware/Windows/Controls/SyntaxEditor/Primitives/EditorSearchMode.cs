namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;

/// <summary>
/// Specifies the search mode.
/// </summary>
public enum EditorSearchMode
{
	/// <summary>
	/// Find mode is used.
	/// </summary>
	Find,

	/// <summary>
	/// Replace mode is used.
	/// </summary>
	Replace,
}
