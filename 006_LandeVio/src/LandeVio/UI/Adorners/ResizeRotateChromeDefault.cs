/*
 * Declares a handle control with no logic of its own; its whole appearance comes from the default
 * style WPF resolves for this type's key.
 */
using System.Windows;
using System.Windows.Controls;



namespace LandeVio.UI.Adorners
{
	/// <summary>
	/// A control that displays resize &amp; rotate handles around a DesignerItem.
	/// </summary>
	public sealed class ResizeRotateChromeDefault : Control
	{

		static ResizeRotateChromeDefault()
		{
			DefaultStyleKeyProperty.OverrideMetadata(typeof(ResizeRotateChromeDefault), new FrameworkPropertyMetadata(typeof(ResizeRotateChromeDefault)));
		}
    }
}
