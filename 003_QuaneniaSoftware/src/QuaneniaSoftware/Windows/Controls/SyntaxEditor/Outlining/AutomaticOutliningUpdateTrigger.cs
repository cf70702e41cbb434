namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;

/// <summary>
/// Specifies the trigger for updating automatic outlining.
/// </summary>
public enum AutomaticOutliningUpdateTrigger
{
	/// <summary>
	/// Triggers an update to outlining when the text changes.
	/// </summary>
	TextChanged,

	/// <summary>
	/// Triggers an update to outlining when parse data changes.
	/// </summary>
	ParseDataChanged,
}
