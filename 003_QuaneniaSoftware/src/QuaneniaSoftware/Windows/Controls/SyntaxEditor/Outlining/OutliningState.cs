using System;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;

/// <summary>
/// Indicates the current state of an outlining node.
/// </summary>
[SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames")]
[Flags]
public enum OutliningState
{
	/// <summary>
	/// Indicates no state.
	/// </summary>
	None = 0,

	/// <summary>
	/// Indicates the node is top level.
	/// </summary>
	IsTopLevel = 1,

	/// <summary>
	/// Indicates the node has a collapsed child node.
	/// </summary>
	HasCollapsedNode = 2,

	/// <summary>
	/// Indicates the node has an expanded child node that was opened.
	/// </summary>
	HasExpandedNodeStart = 4,

	/// <summary>
	/// Indicates the node has an expanded child node that was closed.
	/// </summary>
	HasExpandedNodeEnd = 8,

	/// <summary>
	/// Indicates the node has been opened with a start outlining node.
	/// </summary>
	IsOpen = 16,
}
