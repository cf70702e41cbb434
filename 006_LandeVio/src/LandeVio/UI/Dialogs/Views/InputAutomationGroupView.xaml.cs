/*
 * Code-behind for a user control that, on its first load, moves keyboard focus to its input text
 * box so the user can type at once.
 */
namespace LandeVio.UI.Dialogs.Views
{
    using System.Windows;
    using System.Windows.Controls;

    /// <summary>
    /// Interaction logic for InputAutomationGroupView.xaml
    /// </summary>
    public sealed partial class InputAutomationGroupView : UserControl
    {
        public InputAutomationGroupView()
        {
            this.InitializeComponent();
            this.Loaded += this.LoadedEventHandler;
        }

        private void LoadedEventHandler(object sender, RoutedEventArgs e)
        {
            // Unsubscribing first makes the focus move happen only once, because WPF raises Loaded
            // again whenever the control is re-added to the visual tree.
            this.Loaded -= this.LoadedEventHandler;
            bool result = this.InputTextBox.Focus();
        }
    }
}
