using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Parsing;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;

/// <summary>
/// Represents an object capable of structuring a document into an outlining heirarchy.
/// </summary>
public interface IOutliner
{
	/// <summary>
	/// Returns an <see cref="IOutliningSource"/> instance for the specified snapshot.
	/// </summary>
	/// <param name="snapshot">The text snapshot to use to generate an outlining source.</param>
	/// <returns>An <see cref="IOutliningSource"/> instance for the specified snapshot; otherwise, <see langword="null"/>.</returns>
	IOutliningSource GetOutliningSource(ITextSnapshot snapshot);

	/// <summary>
	/// Returns the trigger for updating automatic outlining.
	/// </summary>
	AutomaticOutliningUpdateTrigger UpdateTrigger { get; }
}
