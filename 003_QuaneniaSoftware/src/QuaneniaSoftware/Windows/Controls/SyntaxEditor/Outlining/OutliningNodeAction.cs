using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;

/// <summary>
/// Specifies the action to take for an outlining node.
/// </summary>
public enum OutliningNodeAction
{
	/// <summary>
	/// No action is taken.
	/// </summary>
	None,

	/// <summary>
	/// The node should be opened.
	/// </summary>
	Start,

	/// <summary>
	/// The node should be closed.
	/// </summary>
	End,
}
