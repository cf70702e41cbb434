using System.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.Docking;
using LandeVio.UI.Modules.Core.ViewModels;

namespace LandeVio.UI.Modules.Core.Views
{
  /// <summary>
  /// Interaction logic for MessageView.xaml
  /// </summary>
  public sealed partial class MessageView : ToolWindow
  {
    public MessageView(DockSite dockSite) : base(dockSite)
    {
      this.InitializeComponent();
    }

    public MessageViewModel ViewModel { get { return this.DataContext as MessageViewModel; } }

    /// <summary>
    /// Scrolls the text box to the end if new text is added.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void TextBoxTextChanged(object sender, TextChangedEventArgs e)
    {
      // CaretIndex is never negative in practice, so any text change scrolls to the end and the
      // newest message stays in view.
      if (this.MessageTextBox.CaretIndex >= 0)
      {
        this.MessageTextBox.ScrollToEnd();
      }
    }
  }
}
