/*
 * Code-behind for a WPF user control defined in markup.
 */
using System.Windows.Controls;

namespace LandeVio.UI.Dialogs.Views
{
    /// <summary>
    /// Interaktionslogik für ZoomPickerView.xaml
    /// </summary>
    public sealed partial class ZoomPickerView : UserControl
    {
        public ZoomPickerView()
        {
            // Loads the compiled XAML so the control's elements exist.
            InitializeComponent();
        }
    }
}
