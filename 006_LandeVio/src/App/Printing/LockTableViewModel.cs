/*
 * Confirms a table lock by publishing LockTableEvent, carrying the entered password, through the
 * event aggregator resolved from the container, and then closes the dialog.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using LandeVio.UI;
using LandeVio.UI.Events;

namespace App.Printing
{
    internal sealed class LockTableViewModel : LockDialogBase
    {
        #region Constructor

        public LockTableViewModel(IUnityContainer container)
            : base(container)
        {
        }

        #endregion

        protected override void Confirm()
        {
            var event_parameters = new LockUnlockEventParameters(Password);
            // The aggregator is resolved on each confirm rather than stored.
            Container.Resolve<IEventAggregator>()
                .GetEvent<LockTableEvent>()
                .Publish(event_parameters);

            Close();
        }
    }
}
