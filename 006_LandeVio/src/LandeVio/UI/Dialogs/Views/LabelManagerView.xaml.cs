/*
 * Code-behind for a wizard-style label manager control. The Finish and Cancel buttons run the
 * close and cancel commands of the LabelManagerViewModel found in DataContext. Before the wizard
 * leaves a page, it checks that page's required fields. If the name page or the paper size page
 * has an empty field, a message is shown and the page change is cancelled.
 */
using LandeVio.UI.Core.Resources;
namespace LandeVio.UI.Dialogs.Views
{
    using System.Windows;
    using System.Windows.Controls;
    using QuaneniaSoftware.Windows.Controls.Wizard;
    using global::App.Printing;

    /// <summary>
    /// Interaction logic for LabelManagerView.xaml
    /// </summary>
    public sealed partial class LabelManagerView : UserControl
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="LabelManagerView"/> class. 
        /// </summary>
        public LabelManagerView()
        {
            this.InitializeComponent();
        }

        #endregion Constructors

        #region Methods

        /// <summary>
        /// If DataContext is not a LabelManagerViewModel, for example before it is bound, the click
        /// does nothing.
        /// </summary>
        private void OnFinishedButtonClicked(object sender, RoutedEventArgs e)
        {
            var viewModel = this.DataContext as LabelManagerViewModel;
            if (viewModel == null) return;

            viewModel.CloseCommand.Execute(null);
        }

        private void OnCancelButtonClicked(object sender, RoutedEventArgs e)
        {
            var viewModel = this.DataContext as LabelManagerViewModel;
            if (viewModel == null) return;

            viewModel.CancelCommand.Execute(null);
        }

        /// <summary>
        /// Only the page being left is checked, so an empty field blocks moving both forward and
        /// back from that page. Setting e.Cancel keeps the wizard on the current page.
        /// </summary>
        private void OnWizardSelectedPageChanging(object sender, WizardSelectedPageChangeEventArgs e)
        {
            if (this.LabelNamePage == e.OldSelectedPage)
            {
                // The text box and the combo box must both contain text. If either one is empty,
                // the page change is blocked.
                if (this.LabelNameTextBox.Text.Length == 0
                    || string.IsNullOrEmpty(this.LabelNameComboBox.Text))
                {
                    var result = MessageBox.Show(Strings.General.LabelManagerNameFieldRequired);
                    e.Cancel = true;
                }
            }

            if (this.PaperSizePage == e.OldSelectedPage)
            {
                if (string.IsNullOrEmpty(this.PaperSizeComboBox.Text))
                {
                    var result = MessageBox.Show(Strings.General.LabelManagerPaperSizeFieldRequired);
                    e.Cancel = true;
                }
            }
        }

        #endregion Methods
    }
}
