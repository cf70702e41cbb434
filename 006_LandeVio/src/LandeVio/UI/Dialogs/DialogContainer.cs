/*
 * Hosts a dialog view model in a window. When the presenter's DataContext becomes an
 * IDialogViewModel, its Closed event copies a modal result to DialogResult, unsubscribes the
 * handler and closes the window.
 */
using System;
using System.Windows;
using QuaneniaSoftware.Windows.Controls;

namespace LandeVio.UI.Dialogs
{
	/// <summary>
	/// Interaction logic for DialogContainer.xaml
	/// </summary>
	public sealed partial class DialogContainer
	    : GlassWindow
	{
		private IDialogViewModel _dialogViewModel;

		public DialogContainer()
		{
			InitializeComponent();

			contentPresenter.DataContextChanged += OnDataContextChanged;

			IsIconVisible = false;
			IsTitleVisible = true;
		}

		private void OnDataContextChanged(object sender, DependencyPropertyChangedEventArgs e)
		{
			_dialogViewModel = e.NewValue as IDialogViewModel;
			if (_dialogViewModel == null) return;

			_dialogViewModel.Closed += closedEvent;
		}

		private void closedEvent(IDialogViewModel viewModel)
		{
			var modalDialog = _dialogViewModel as IModalDialogViewModel;
		    try
		    {
		        if (modalDialog != null)
		        {
		            // WPF throws InvalidOperationException when DialogResult is set on a window
		            // opened with Show rather than ShowDialog; the catch lets the unsubscribe and
		            // Close still run.
		            DialogResult = modalDialog.DialogResult;
		        }
		    }
		    catch (InvalidOperationException) {}
			_dialogViewModel.Closed -= closedEvent;

			Close();
		}
	}
}
