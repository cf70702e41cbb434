using System;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;

/// <summary>
/// Indicates the outlining mode.
/// </summary>
[SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames")]
[Flags]
public enum OutliningMode
{
	/// <summary>
	/// Indicates that no outlining mode is enabled.
	/// </summary>
	None = 0,

	/// <summary>
	/// Indicates automatic outlining.
	/// </summary>
	Automatic = 1, // 0001

	/// <summary>
	/// Indicates manual outlining.
	/// </summary>
	Manual = 2, // 0010

	/// <summary>
	/// Indicates the default outlining mode, which is <see cref="Automatic"/> and <see cref="Manual"/>.
	/// </summary>
	Default = Automatic | Manual, // 0011
}
