using System.Windows.Controls;

namespace LandeVio.UI.Modules.Core.Views
{
    /// <summary>
    /// Interaction logic for RibbonView.xaml: the main ribbon, its application menu and quick access
    /// toolbar; the buttons bind to the RibbonViewModel commands.
    /// </summary>
    public sealed partial class RibbonView : UserControl
    {
        public RibbonView()
        {
            InitializeComponent();
        }
    }
}
