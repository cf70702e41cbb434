using System.Windows;
using System.Windows.Controls;
using App.Printing;

namespace LandeVio.UI.Dialogs.Views
{
    /// <summary>
    /// Interaction logic for LockDialogView.xaml. PasswordBox.Password cannot be bound, so both
    /// entries are handed to the view model on every change.
    /// </summary>
    public sealed partial class LockDialogView : UserControl
    {
        public LockDialogView()
        {
            InitializeComponent();
        }

        private void OnPasswordChanged(object sender, RoutedEventArgs e)
        {
            var viewModel = this.DataContext as LockDialogBase;
            if (viewModel != null)
            {
                viewModel.UpdatePasswords(this);
            }
        }
    }
}
