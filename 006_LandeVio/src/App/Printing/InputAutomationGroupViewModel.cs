/*
 * Shows a dialog for entering an automation group name, with OK and Cancel results. A timer puts
 * keyboard focus back on the input box straight away and again every three seconds while the
 * dialog is open. The timer runs on a worker thread, so each tick sends the focus call to the
 * application's dispatcher. The timer is disposed when the dialog releases its resources.
 */
using System;
using System.Threading;
using System.Windows.Input;
using System.Windows.Threading;

using LandeVio.UI;
using LandeVio.UI.Core;
using LandeVio.UI.Dialogs.Views;

namespace App.Printing
{
    internal sealed class InputAutomationGroupViewModel : DialogViewModelBase2<InputAutomationGroupView>
    {
        private string _groupName;
        private readonly Timer timer;

        public InputAutomationGroupViewModel()
            : base(new InputAutomationGroupView())
        {
            // A due time of zero fires the first tick at once, then every 3000 ms, so focus comes
            // back to the box within three seconds of leaving it.
            timer = new Timer(OnTimerCallback, null, TimeSpan.Zero, TimeSpan.FromMilliseconds(3000));
            CloseCommand = new RelayCommand(param => CloseWithResult(true));
            CancelCommand = new RelayCommand(param => CloseWithResult(false));
        }

        public string GroupName
        {
            get { return _groupName; }
            set
            {
                _groupName = value;
                OnPropertyChanged("GroupName");
            }
        }

        public ICommand CloseCommand { get; private set; }
        public ICommand CancelCommand { get; private set; }

        private void OnTimerCallback(object state)
        {
            // The timer callback is not on the UI thread, and WPF controls may only be used on
            // their own thread, so the focus call is queued on the application dispatcher.
            var dispatcher = new WindowsDispatcher(System.Windows.Application.Current.Dispatcher);
            dispatcher.BeginInvoke(FocusAction);
        }
        protected override void ReleaseResources()
        {
            // Disposing the timer stops the repeated ticks, so no focus requests are queued after
            // the dialog closes.
            timer.Dispose();
            base.ReleaseResources();
        }

        private void FocusAction()
        {
            bool success = View.InputTextBox.Focus();
        }
    }
}
