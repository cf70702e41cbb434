/*
 * WPF user control code-behind whose constructor only loads the visual content declared in its
 * XAML.
 */
namespace LandeVio.UI.Dialogs.Views {
    
    
    /// <summary>
    /// LabelConverterView
    /// </summary>
    public sealed partial class LabelConverterView : System.Windows.Controls.UserControl {
        
        public LabelConverterView() {
            // Builds the elements declared in the paired XAML; without this call the control stays
            // empty.
            InitializeComponent();
        }
    }
}
