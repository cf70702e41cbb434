/*
 * Code-behind for a WPF user control whose content comes from its XAML file.
 */
using System.Windows.Controls;

namespace LandeVio.UI.Dialogs.Views
{
    /// <summary>
    ///     Interaction-Logik für PrintLaterGroupSetupView.xaml
    /// </summary>
    public sealed partial class PrintLaterGroupSetupView : UserControl
    {
        public PrintLaterGroupSetupView()
        {
            // Must run in the constructor so the markup's elements exist once construction
            // finishes.
            InitializeComponent();
        }
    }
}
