/*
 * Code-behind for a WPF user control whose layout is declared in markup.
 */
using System.Windows.Controls;

namespace LandeVio.UI.Dialogs.Views
{
    /// <summary>
    ///     Interaktionslogik für NetworkSettingsView.xaml
    /// </summary>
    public sealed partial class NetworkSettingsView : UserControl
    {
        public NetworkSettingsView()
        {
            // Loads the compiled markup; without this call none of its elements would be created.
            InitializeComponent();
        }
    }
}
