using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;

/// <summary>
/// Represents a definition for an outlining node.
/// </summary>
public interface IOutliningNodeDefinition : IKeyedObject
{
	/// <summary>
	/// Returns content to be displayed when the node is collapsed.
	/// </summary>
	/// <param name="node">The <see cref="IOutliningNode"/> instance to generate collapsed content for.</param>
	/// <returns>An <see cref="object"/> instance.</returns>
	object GetCollapsedContent(IOutliningNode node);

	/// <summary>
	/// Gets whether the node can be collapsed.
	/// </summary>
	bool IsCollapsible { get; }

	/// <summary>
	/// Gets whether the node is collapsed by default.
	/// </summary>
	bool IsDefaultCollapsed { get; }

	/// <summary>
	/// Gets whether the node represents an implementation.
	/// </summary>
	bool IsImplementation { get; }
}
