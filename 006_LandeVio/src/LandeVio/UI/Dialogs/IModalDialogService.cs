/*
 * Modal counterpart of IDialogService. It shows the view model in a modal dialog and, in the
 * second overload, passes it to a callback on close.
 */
using System;

namespace LandeVio.UI.Dialogs
{
    public interface IModalDialogService
    {
        void ShowDialog<TModalDialogViewModel>(TModalDialogViewModel viewModel) where TModalDialogViewModel : IModalDialogViewModel;
        void ShowDialog<TModalDialogViewModel>(TModalDialogViewModel viewModel, Action<TModalDialogViewModel> onDialogClos) where TModalDialogViewModel : IModalDialogViewModel;
    }
}
