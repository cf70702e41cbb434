/*
 * Code-behind for a prompt view that gives keyboard focus to its PromptTextBox once the control
 * first loads, so typing can start at once.
 */
using System.Windows;
namespace LandeVio.UI.Dialogs.Views
{
    using System.Windows.Controls;
    /// <summary>
    /// Interaction logic for PrintAutomationSetsPromptView.xaml
    /// </summary>
    public sealed partial class PrintAutomationSetsPromptView : UserControl
    {
        public PrintAutomationSetsPromptView()
        {
            this.InitializeComponent();
            this.Loaded += this.LoadedEventHandler;
        }

        private void LoadedEventHandler(object sender, RoutedEventArgs e)
        {
            // The handler removes itself because Loaded can fire again when the control is
            // re-added to the visual tree; focus is taken only the first time.
            this.Loaded -= this.LoadedEventHandler;
            _ = this.PromptTextBox.Focus();
        }
    }
}
