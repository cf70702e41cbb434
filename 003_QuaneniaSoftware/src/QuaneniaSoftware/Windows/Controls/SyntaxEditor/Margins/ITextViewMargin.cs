using System.Diagnostics.CodeAnalysis;
using System.Windows;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;

/// <summary>
/// Represents a <see cref="WpfTextView"/> margin.
/// </summary>
public interface ITextViewMargin : IOrderable
{
	/// <summary>
	/// Returns the <see cref="FrameworkElement"/> object that represents the margin.
	/// </summary>
	FrameworkElement VisualElement { get; }
}
