/*
 * Shared view model for the password dialogs. The view pushes both password boxes in through
 * UpdatePasswords, and the Lock command is enabled only when both passwords are non-empty and
 * equal. Executing it hands off to the subclass's Confirm, while Cancel just closes.
 */
namespace App.Printing
{
	using System;
	using System.Windows.Input;
	using Microsoft.Practices.Unity;
	using Microsoft.Practices.Prism.Events;
	
	using LandeVio.UI.Core;
	using LandeVio.UI.Dialogs.Views;
	
	internal abstract class LockDialogBase : DialogViewModelBase2<LockDialogView>
	{
		protected readonly IUnityContainer Container;
		
		protected LockDialogBase(IUnityContainer container)
			: base(new LockDialogView())
		{
			if (container == null)
			{
				throw new ArgumentNullException("container");
			}
			
			Container = container;
			LockCommand = new RelayCommand(pm => Confirm(), cpm => CanLockCommandExecute);
			CancelCommand = new RelayCommand(pm => Close(), pm => true);
		}

		#region Commands
		/// <summary>
		/// Gets the <see cref="RelayCommand"/> for the Lock dialog.
		/// </summary>
		public ICommand LockCommand { get; private set; }
		
		/// <summary>
		/// Gets the <see cref="RelayCommand"/> for the cancel lock dialog.
		/// </summary>
		public ICommand CancelCommand { get; private set; }		
		#endregion Commands
		
		#region Properties
		protected string Password = String.Empty;
		protected string ConfirmPassword = String.Empty;
		#endregion Properties
		
		#region Public API
		public void UpdatePasswords(LockDialogView view)
		{
			Password = view.Password1Box.Password;
			ConfirmPassword = view.Password2Box.Password;
			
			// Password and ConfirmPassword are plain fields, so WPF is asked to re-query
			// CanExecute so that LockCommand reflects the new values.
			CommandManager.InvalidateRequerySuggested();
		}		
		#endregion Public API
		
		#region Command Implementations
		
		#region Command Implementation Validations
		private bool CanLockCommandExecute
		{
			get
			{
				// Example: "abc" and "abc" enable Lock, while "abc" and "abd", or either one
				// empty, keep it disabled. The comparison is ordinal and case-sensitive.
				if (Password.Length == 0 || ConfirmPassword.Length == 0)
					return false;
				return Password.Equals(ConfirmPassword);
			}
		}
		#endregion Command Implementation Validations
		
		protected abstract void Confirm();
		#endregion Command Implementations
	}
}
