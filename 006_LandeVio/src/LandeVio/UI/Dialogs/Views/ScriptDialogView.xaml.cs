using System.Windows.Controls;

namespace LandeVio.UI.Dialogs.Views
{
    /// <summary>
    /// Interaction logic for ScriptDialogView.xaml
    /// </summary>
    public sealed partial class ScriptDialogView : UserControl
    {
        /// <summary>
        /// Controls declared in the XAML stay null until InitializeComponent has returned.
        /// </summary>
        public ScriptDialogView()
        {
            InitializeComponent();
        }

    }
}
