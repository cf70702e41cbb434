using System.Windows;
using System.Windows.Controls;

namespace LandeVio.UI.Adorners
{
    /// <summary>
    /// The size display shown while an element is drawn; its look comes from the default style
    /// keyed by this type (Themes/DesignerStyles.xaml).
    /// </summary>
    public sealed class SizeChromeDefault : Control
    {
        static SizeChromeDefault()
        {
            DefaultStyleKeyProperty.OverrideMetadata(typeof(SizeChromeDefault), new FrameworkPropertyMetadata(typeof(SizeChromeDefault)));
        }
    }
}
