namespace LandeVio.UI.Dialogs.Views
{
    using System.Windows.Controls;
    using Microsoft.Windows.Controls;
    using global::App.Printing;

    /// <summary>
    /// Interaction logic for AutomationVariableSequenceView.xaml: the sequence settings of an
    /// automation text variable; the spinners step the start and stop values.
    /// </summary>
    public sealed partial class AutomationVariableSequenceView : UserControl
    {
        public AutomationVariableSequenceView()
        {
            this.InitializeComponent();
        }

        private void StartSpin(object sender, SpinEventArgs e)
        {
            var viewModel = this.DataContext as AutomationSequenceViewModel;
            if (viewModel != null)
            {
                viewModel.AdjustStartValue(e.Direction);
            }
        }

        private void StopSpin(object sender, SpinEventArgs e)
        {
            var viewModel = this.DataContext as AutomationSequenceViewModel;
            if (viewModel != null)
            {
                viewModel.AdjustStopValue(e.Direction);
            }
        }
    }
}
