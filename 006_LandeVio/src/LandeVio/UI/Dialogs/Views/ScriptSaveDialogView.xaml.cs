/*
 * Code-behind for a WPF user control; it adds no logic of its own.
 */
using System.Windows.Controls;

namespace LandeVio.UI.Dialogs.Views
{
    /// <summary>
    /// Interaction logic for ScriptSaveDialogView.xaml
    /// </summary>
    public sealed partial class ScriptSaveDialogView : UserControl
    {
        public ScriptSaveDialogView()
        {
            // Loads the compiled XAML that defines this control's elements.
            InitializeComponent();
        }
    }
}
