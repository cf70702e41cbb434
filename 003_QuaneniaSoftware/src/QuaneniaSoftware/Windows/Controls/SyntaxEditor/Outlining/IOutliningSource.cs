using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;

/// <summary>
/// Represents a source of outlining information for a specific snapshot of text.
/// </summary>
public interface IOutliningSource
{
	/// <summary>
	/// Returns the <see cref="OutliningNodeAction"/> corresponding to the specified offset.
	/// </summary>
	/// <param name="offset">The offset of text to check.</param>
	/// <param name="definition">Returns the <see cref="IOutliningNodeDefinition"/> instance for the specified offset.</param>
	/// <returns>The <see cref="OutliningNodeAction"/> corresponding to the specified offset.</returns>
	[SuppressMessage("Microsoft.Design", "CA1045:DoNotPassTypesByReference", MessageId = "0#")]
	[SuppressMessage("Microsoft.Design", "CA1021:AvoidOutParameters", MessageId = "1#")]
	OutliningNodeAction GetNodeAction(ref int offset, out IOutliningNodeDefinition definition);
}
