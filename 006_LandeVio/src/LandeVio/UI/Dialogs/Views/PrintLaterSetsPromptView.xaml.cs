/*
 * Code-behind for a prompt view that focuses its PromptTextBox on every Loaded, because the lambda
 * handler is never unsubscribed and Loaded can fire repeatedly.
 */
using System.Windows;
namespace LandeVio.UI.Dialogs.Views
{
    using System.Windows.Controls;
    /// <summary>
    /// Interaction logic for PrintLaterSetsPromptView.xaml
    /// </summary>
    public sealed partial class PrintLaterSetsPromptView : UserControl
    {
        public PrintLaterSetsPromptView()
        {
            this.InitializeComponent();
            this.Loaded += (sender, args) => _ = this.PromptTextBox.Focus();
        }
    }
}
