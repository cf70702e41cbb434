/*
 * Code-behind that passes spin start and stop events to the TableSequenceViewModel found in
 * DataContext, along with the spin direction. If DataContext is another type or null, both
 * handlers do nothing.
 */
namespace LandeVio.UI.Dialogs.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using Microsoft.Windows.Controls;
    using global::App.Printing;

    /// <summary>
    /// Interaction logic for TableSequenceView.xaml
    /// </summary>
    public sealed partial class TableSequenceView : UserControl
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="TableSequenceView"/> class. 
        /// </summary>
        public TableSequenceView()
        {
            this.InitializeComponent();
        }
        #endregion Constructors
        
        
        private void StartSpin(object sender, SpinEventArgs e)
        {
            var viewModel = this.DataContext as TableSequenceViewModel;
            if (viewModel != null)
            {
                viewModel.SpinStartValue(e.Direction);
            }
        }

        /// <summary>
        /// Passes the direction of the ending spin, so the view model can stop the value change
        /// that SpinStartValue began.
        /// </summary>
        private void StopSpin(object sender, SpinEventArgs e)
        {
            var viewModel = this.DataContext as TableSequenceViewModel;
            if (viewModel != null) viewModel.SpinStopValue(e.Direction);
        }
    }
}
