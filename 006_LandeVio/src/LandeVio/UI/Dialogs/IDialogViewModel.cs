/*
 * Dialog view model: title, message and Yes/No/Cancel commands, a link to the hosting
 * DialogContainer, and a Closed event that carries an IDialogViewModel.
 */
using System;
using System.Windows.Input;

namespace LandeVio.UI.Dialogs
{
    public interface IDialogViewModel : IDisposable
    {
        string Title { get; }
        void SetDialog(DialogContainer dialog);
        void Close();
        event Action<IDialogViewModel> Closed;

        bool Trigger { get;  }
        string Message { get; }
        ICommand YesCommand { get; }
        ICommand NoCommand { get; }
        ICommand CancelCommand { get; }
    }
}
