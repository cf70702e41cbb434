/*
 * Code-behind for a WPF user control whose content is defined in XAML.
 */
namespace LandeVio.UI.Dialogs.Views {

    /// <summary>
    /// PrintProgressView
    /// </summary>
    public sealed partial class PrintProgressView : System.Windows.Controls.UserControl {

        public PrintProgressView() {
            // Builds the XAML-defined content; named elements stay null until this runs.
            this.InitializeComponent();
        }
    }
}
