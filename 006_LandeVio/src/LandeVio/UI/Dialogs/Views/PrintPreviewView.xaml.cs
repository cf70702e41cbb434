using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using FixedPage = System.Windows.Documents.FixedPage;

namespace LandeVio.UI.Dialogs.Views
{
    /// <summary>
    ///     Interaction logic for PrintPreviewView.xaml
    /// </summary>
    public partial class PrintPreviewView : UserControl
    {
        public PrintPreviewView()
        {
            InitializeComponent();
        }

        // Disable copy function while allowing text selection
        private void CanExecuteCopy(object sender, CanExecuteRoutedEventArgs e)
        {
            e.Handled = true;
        }
    }
}
