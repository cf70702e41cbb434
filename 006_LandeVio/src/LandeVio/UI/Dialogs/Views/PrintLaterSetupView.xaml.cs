using System.Windows.Controls;

namespace LandeVio.UI.Dialogs.Views
{
    /// <summary>
    ///     Interaction logic for PrintLaterSetupView.xaml
    /// </summary>
    public partial class PrintLaterSetupView : UserControl
    {
        public PrintLaterSetupView()
        {
            InitializeComponent();
        }
    }
}
