using System.Windows.Controls;

namespace LandeVio.UI.Dialogs.Views
{
    /// <summary>
    /// Interaction logic for PrintJobListView.xaml
    /// </summary>
    public sealed partial class PrintJobListView : UserControl
    {
        /// <summary>
        /// Must run InitializeComponent before anything touches controls declared in the XAML.
        /// </summary>
        public PrintJobListView()
        {
            InitializeComponent();
        }

    }
}
