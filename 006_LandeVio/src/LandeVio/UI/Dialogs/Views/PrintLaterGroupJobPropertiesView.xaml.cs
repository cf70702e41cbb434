/*
 * Code-behind for a WPF user control; its constructor does nothing beyond loading the markup.
 */
using System.Windows.Controls;

namespace LandeVio.UI.Dialogs.Views
{
    /// <summary>
    ///     Interaction logic for PrintLaterGroupJobPropertiesView.xaml
    /// </summary>
    public sealed partial class PrintLaterGroupJobPropertiesView : UserControl
    {
        public PrintLaterGroupJobPropertiesView()
        {
            // Builds the element tree described in the paired XAML file.
            InitializeComponent();
        }
    }
}
