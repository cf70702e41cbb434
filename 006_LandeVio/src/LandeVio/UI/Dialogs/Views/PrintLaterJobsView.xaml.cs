/*
 * Code-behind for a view of print-later jobs, letting the user select or clear every row of its
 * JobsGrid at once.
 */
using System.Windows;
using System.Windows.Controls;

namespace LandeVio.UI.Dialogs.Views
{
    /// <summary>
    ///     Interaction logic for PrintLaterJobsView.xaml
    /// </summary>
    public partial class PrintLaterJobsView : UserControl
    {
        public PrintLaterJobsView()
        {
            InitializeComponent();
        }

        private void OnSelectAll(object sender, RoutedEventArgs e)
        {
            // Selects every row currently in JobsGrid.
            JobsGrid.SelectAll();
        }

        private void OnSelectNone(object sender, RoutedEventArgs e)
        {
            // Clears the selection in JobsGrid.
            JobsGrid.UnselectAll();
        }
    }
}
