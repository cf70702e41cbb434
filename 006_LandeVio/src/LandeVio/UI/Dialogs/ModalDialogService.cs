using System;
using Microsoft.Practices.Unity;

namespace LandeVio.UI.Dialogs
{
	/// <summary>
	/// Shows a dialog view model in a dialog container owned by the shell and waits until it closes;
	/// the callback then gets the view model with its result.
	/// </summary>
	public sealed class ModalDialogService : IModalDialogService
	{
		private readonly IUnityContainer _container;

		public ModalDialogService(IUnityContainer container)
		{
			if (container == null) throw new ArgumentNullException("container");
			_container = container;
		}

		public void ShowDialog<TModalDialogViewModel>(TModalDialogViewModel viewModel) where TModalDialogViewModel : IModalDialogViewModel
		{
			ShowDialog(viewModel, null);
		}

		public void ShowDialog<TModalDialogViewModel>(TModalDialogViewModel viewModel, Action<TModalDialogViewModel> onDialogClose) where TModalDialogViewModel : IModalDialogViewModel
		{
			var dialog = _container.Resolve<DialogContainer>();
			var shell = _container.Resolve<Shell>();

			viewModel.SetDialog(dialog);
			if (shell.IsVisible)
			{
				dialog.Owner = shell;
			}
			dialog.DataContext = viewModel;
			dialog.ShowDialog();

			if (onDialogClose != null)
			{
				onDialogClose(viewModel);
			}
		}
	}
}
