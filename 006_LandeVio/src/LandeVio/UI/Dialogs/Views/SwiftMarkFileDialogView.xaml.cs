/*
 * Code-behind for a WPF user control whose layout lives in markup.
 */
using System.Windows.Controls;

namespace LandeVio.UI.Dialogs.Views
{
    /// <summary>
    ///     Interaktionslogik für SwiftMarkFileDialogView.xaml
    /// </summary>
    public sealed partial class SwiftMarkFileDialogView : UserControl
    {
        public SwiftMarkFileDialogView()
        {
            // Without this call the elements declared in XAML would never be created.
            InitializeComponent();
        }
    }
}
