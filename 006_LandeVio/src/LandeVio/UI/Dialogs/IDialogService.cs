/*
 * Shows a dialog for a view model. The second overload also calls back with a view model of the
 * same type when the dialog closes.
 */
using System;

namespace LandeVio.UI.Dialogs
{
    public interface IDialogService
    {
        void Show<TDialogViewModel>(TDialogViewModel viewModel) where TDialogViewModel : IDialogViewModel;
        void Show<TDialogViewModel>(TDialogViewModel viewModel, Action<TDialogViewModel> onDialogClose) where TDialogViewModel : IDialogViewModel;
    }
}
