namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

/// <summary>
/// Specifies the completion filter display mode.
/// </summary>
public enum CompletionFilterDisplayMode
{
	/// <summary>
	/// No filters are displayed.
	/// </summary>
	None,

	/// <summary>
	/// All filters are displayed as a drop-down menu from a single toggle button.
	/// </summary>
	ToggleButton,

	/// <summary>
	/// A single filter tab is shown at a time.
	/// </summary>
	Tab,

	/// <summary>
	/// All filter tabs are shown at one time.
	/// </summary>
	AllTab,
}
