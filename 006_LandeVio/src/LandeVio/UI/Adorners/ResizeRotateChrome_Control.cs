/*
 * Declares three handle controls (plain, path and line), each hosted by its matching adorner. None
 * carries any logic. Each static constructor makes WPF look up a default style keyed by that exact
 * type, so each variant can have its own template.
 */
using System.Windows;
using System.Windows.Controls;


namespace LandeVio.UI.Adorners
{
    /// <summary>
    /// A control that displays resize &amp; rotate handles around a designerItem.
    /// </summary>
    public sealed class ResizeRotateChrome : Control
    {
        static ResizeRotateChrome()
        {
            // Without this override the control would use Control's default style, which has no
            // template, and would show nothing.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ResizeRotateChrome), new FrameworkPropertyMetadata(typeof(ResizeRotateChrome)));
        }
    }

    /// <summary>
    /// A control that displays resize &amp; rotate handles around a designerItem.
    /// </summary>
    public sealed class ResizeRotateChromePath : Control
    {
        static ResizeRotateChromePath()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ResizeRotateChromePath), new FrameworkPropertyMetadata(typeof(ResizeRotateChromePath)));
        }
    }


    public sealed class ResizeRotateChromeLine : Control
    {

        static ResizeRotateChromeLine()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(ResizeRotateChromeLine), new FrameworkPropertyMetadata(typeof(ResizeRotateChromeLine)));
        }
    }
}
