/*
 * Code-behind for a sealed WPF user control whose whole appearance and bindings are declared in
 * its XAML file.
 */
using System.Windows;
using System.Windows.Controls;

namespace LandeVio.UI.Dialogs.Views
{
    /// <summary>
    /// Interaction logic for ApplicationOptionsView.xaml
    /// </summary>
    public sealed partial class ApplicationOptionsView : UserControl
    {
        public ApplicationOptionsView()
        {
            // Loads the paired XAML markup; without this call the control would render empty.
            InitializeComponent();
        }
    }
}
