using System.Windows.Controls;

namespace LandeVio.UI.Dialogs.Views
{
    /// <summary>
    /// Interaction logic for PrinterSelectionDialogView.xaml
    /// </summary>
    public sealed partial class PrinterSelectionDialogView : UserControl
    {
        public PrinterSelectionDialogView()
        {
            InitializeComponent();
        }
    }
}
