/*
 * Code-behind for a sealed WPF user control; its content and layout come entirely from the paired
 * XAML markup.
 */
using System.Windows;
using System.Windows.Controls;

namespace LandeVio.UI.Dialogs.Views
{
    /// <summary>
    /// Interaction logic for AddAutomationGroupView.xaml
    /// </summary>
    public sealed partial class AddAutomationGroupView : UserControl
    {
        public AddAutomationGroupView()
        {
            // Loads the compiled XAML and connects its named elements, so nothing here may touch
            // them beforehand.
            InitializeComponent();
        }
    }
}
