/*
 * Provides a password dialog model whose unlock action is left to subclasses; the design subclass
 * publishes the entered password as an unlock event and closes. The view hands over its password
 * field content through CapturePassword, which decides whether unlock is enabled.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Controls;
using System.Windows.Input;

using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;

using LandeVio.UI;
using LandeVio.UI.Core;
using LandeVio.UI.Dialogs.Views;
using LandeVio.UI.Events;

namespace App.Printing
{
    /// <summary>
    /// Dialog class that is bound to the <see cref="UnlockDialogView"/> window.
    /// Inherited by <see cref="DesignUnlockViewModel"/>.
    /// </summary>
    abstract class UnlockViewModelBase : DialogViewModelBase2<UnlockDialogView>
    {
        protected readonly IUnityContainer container;

        /// <summary>
        /// Starts empty rather than null so the length check works before any password is captured.
        /// </summary>
        protected string password = string.Empty;

        public ICommand UnlockCommand { get; private set; }

        public ICommand CancelCommand { get; private set; }

        protected UnlockViewModelBase(IUnityContainer container)
            : base(new UnlockDialogView())
        {
            // A null container is rejected at construction because the unlock handlers resolve
            // services from it.
            if (null == container)
                throw new ArgumentNullException("container");

            this.container = container;

            UnlockCommand = new RelayCommand(x => PerformUnlock(), x => CanUnlockTableExecute);
            CancelCommand = new RelayCommand(x => Close(), x => true);
        }

        /// <summary>
        /// Handles a password change from within the view.
        /// </summary>
        public void CapturePassword(UnlockDialogView view)
        {
            password = view.PasswordInput.Password;
            // WPF is told to re-query CanExecute, so the unlock button turns on or off as soon as
            // the password becomes non-empty or empty.
            CommandManager.InvalidateRequerySuggested();
        }

        #region [Protected Methods] ===========================================

        bool CanUnlockTableExecute
        {
            get
            {
                // Only emptiness is checked here; any non-empty password enables unlock.
                if (password.Length == 0)
                    return false;

                return true;
            }
        }
        protected abstract void PerformUnlock();
        #endregion

    }

    /// <summary>
    /// Dialog class that is bound to the <see cref="UnlockDialogView"/> 
    /// window. Implements the ability to unlock a design.
    /// </summary>
    sealed class DesignUnlockViewModel : UnlockViewModelBase
    {
        public DesignUnlockViewModel(IUnityContainer container)
            : base(container)
        {
        }

        protected override void PerformUnlock()
        {
            var e = new LockUnlockEventParameters(password);

            // The password travels in the event parameters, and the dialog closes right after
            // publishing; nothing is returned to say whether the unlock succeeded.
            container.Resolve<IEventAggregator>().GetEvent<UnlockDesignEvent>().Publish(e);

            Close();
        }
    }
}
