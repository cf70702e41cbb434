using System.Windows.Controls;

namespace LandeVio.UI.Dialogs.Views
{
    /// <summary>
    /// Interaction logic for ImportDataView.xaml: choose a table of the connected database and the
    /// columns to import.
    /// </summary>
    public sealed partial class ImportDataView : UserControl
    {
        public ImportDataView()
        {
            InitializeComponent();
        }
    }
}
