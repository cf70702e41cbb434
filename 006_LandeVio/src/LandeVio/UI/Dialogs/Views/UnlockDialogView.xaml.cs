using System.Windows;
using System.Windows.Controls;
using App.Printing;

namespace LandeVio.UI.Dialogs.Views
{
    /// <summary>
    /// Interaction logic for UnlockDialogView.xaml. The password is handed to the view model on
    /// every change, since PasswordBox.Password cannot be bound.
    /// </summary>
    public sealed partial class UnlockDialogView : UserControl
    {
        public UnlockDialogView()
        {
            InitializeComponent();
        }

        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            var viewModel = this.DataContext as UnlockViewModelBase;
            if (viewModel != null)
            {
                viewModel.CapturePassword(this);
            }
        }
    }
}
