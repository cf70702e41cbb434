/*
 * Shows dialogs and file pickers owned by the Shell window, both resolved from the Unity
 * container. DialogService wires the view model's Closed event and the optional callback, then
 * shows a container window modelessly. FileDialogService shows the standard open and save dialogs
 * and returns the chosen path, or an empty string on cancel.
 */
using System;
using System.IO;
using Microsoft.Practices.Unity;
using Microsoft.Win32;

namespace LandeVio.UI.Dialogs
{
	public sealed class DialogService : IDialogService
	{
		private readonly IUnityContainer _container;

		public DialogService(IUnityContainer container)
		{
			if (container == null) throw new ArgumentNullException("container");
			_container = container;
		}

		public void Show<TDialogViewModel>(TDialogViewModel viewModel) where TDialogViewModel : IDialogViewModel
		{
			Show(viewModel, null);
		}

		public void Show<TDialogViewModel>(TDialogViewModel viewModel, Action<TDialogViewModel> onDialogClose) where TDialogViewModel : IDialogViewModel
		{
			viewModel.Closed += closedEvent;
		    if (onDialogClose != null)
		    {
                // The lambda captures the typed viewModel, so the callback receives
                // TDialogViewModel rather than the base interface the event passes.
                viewModel.Closed += dialogViewModel => onDialogClose(viewModel);
		    }

			var dialog = _container.Resolve<DialogContainer>();
			var shell = _container.Resolve<Shell>();

			viewModel.SetDialog(dialog);
			dialog.Owner = shell;
			dialog.DataContext = viewModel;
			// Show is modeless, so this returns at once; the callback runs later, when the view
			// model raises Closed.
			dialog.Show();
		}

        private void closedEvent(IDialogViewModel dialogViewModel)
        {
        }
    }

	public sealed class FileDialogService : IFileDialogService
	{
		private readonly IUnityContainer _container;

		public FileDialogService(IUnityContainer container)
		{
			if (container == null) throw new ArgumentNullException("container");
			_container = container;
		}

		public string OpenFileDialog(string ext, string filter, string folder)
		{
			var dlg = new OpenFileDialog();
			dlg.Filter = filter;
			dlg.DefaultExt = ext;
			if (!string.IsNullOrEmpty(folder))
			{
				dlg.InitialDirectory = Path.Combine(folder, string.Empty);
			}

			var shell = _container.Resolve<Shell>();
			// ShowDialog returns a nullable bool; null counts as cancel, so a cancelled or
			// dismissed dialog yields string.Empty.
			var result = dlg.ShowDialog(shell) ?? false;
			//Process open file dialog box results 
			return !result ? string.Empty : dlg.FileName;
		}

		public string SaveFileDialog(string defaultName, string defaultExt, string filter)
		{
			var dlg = new SaveFileDialog();
			dlg.DefaultExt = defaultExt;
			dlg.FileName = defaultName;
			dlg.Filter = filter;
		    // Unlike OpenFileDialog, the start folder always comes from the container's
		    // StartPathKey registration, not from a parameter.
		    var homepath = _container.Resolve<string>(ResolverKeys.StartPathKey);
		    var directory = Path.Combine(homepath, string.Empty);
			dlg.InitialDirectory = directory;

			var shell = _container.Resolve<Shell>();
			var result = dlg.ShowDialog(shell) ?? false;
			//Process save file dialog box results 
			return !result ? string.Empty : dlg.FileName;
		}
	}
}
