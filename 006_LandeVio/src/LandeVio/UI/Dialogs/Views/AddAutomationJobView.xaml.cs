/*
 * Code-behind for a sealed WPF user control that adds no logic beyond loading its XAML-defined
 * content.
 */
using System.Windows;
using System.Windows.Controls;

namespace LandeVio.UI.Dialogs.Views
{
    /// <summary>
    /// Interaction logic for AddAutomationJobView.xaml
    /// </summary>
    public sealed partial class AddAutomationJobView : UserControl
    {
        public AddAutomationJobView()
        {
            // Builds the visual tree from the markup; any later constructor code would run after
            // this and could use its elements.
            InitializeComponent();
        }
    }
}
