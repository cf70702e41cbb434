using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Collections;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;

/// <summary>
/// Represents an outlining node.
/// </summary>
[SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix")]
public interface IOutliningNode : IEnumerable<IOutliningNode>
{
	/// <summary>
	/// Returns the number of child nodes.
	/// </summary>
	int Count { get; }

	/// <summary>
	/// Returns the definition of the node.
	/// </summary>
	IOutliningNodeDefinition Definition { get; }

	/// <summary>
	/// Searches the node hierarchy for a node containing the specified offset and returns the correct <see cref="IOutliningNode"/> instance.
	/// </summary>
	/// <param name="offset">The offset to search for.</param>
	/// <returns>The matching <see cref="IOutliningNode"/> instance.</returns>
	IOutliningNode FindNodeRecursive(int offset);

	/// <summary>
	/// Gets or sets whether the node is collapsed.
	/// </summary>
	bool IsCollapsed { get; set; }

	/// <summary>
	/// Returns whether the node has been opened with a start outlining node.
	/// </summary>
	bool IsOpen { get; }

	/// <summary>
	/// Returns whether the node is the root node.
	/// </summary>
	bool IsRoot { get; }

	/// <summary>
	/// Returns the parent node.
	/// </summary>
	IOutliningNode ParentNode { get; }

	/// <summary>
	/// Returns the text snapshot range occupied by the node.
	/// </summary>
	TextSnapshotRange SnapshotRange { get; }
}
