/*
 * Code-behind for a WPF user control; the constructor only loads its markup.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism;

namespace LandeVio.UI.Dialogs.Views
{
    /// <summary>
    /// Interaction logic for XmtJobListView.xaml
    /// </summary>
    public sealed partial class XmtJobListView : UserControl
    {
        public XmtJobListView()
        {
            // Creates the elements declared in the paired XAML file for this control.
            InitializeComponent();
        }
    }
}
