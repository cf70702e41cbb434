/*
 * Completes a table unlock by publishing UnlockTableEvent, carrying the entered password, through
 * the container's event aggregator, and then closes the dialog.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using LandeVio.UI;
using LandeVio.UI.Events;

namespace App.Printing
{
    internal sealed class UnlockTableViewModel : UnlockViewModelBase
    {
        #region Constructor

        public UnlockTableViewModel(IUnityContainer container)
            : base(container)
        {
        }

        #endregion

        protected override void PerformUnlock()
        {
            var event_parameters = new LockUnlockEventParameters(password);
            // The aggregator is resolved from the inherited container on each call.
            container.Resolve<IEventAggregator>()
            .GetEvent<UnlockTableEvent>()
            .Publish(event_parameters);

            Close();
        }
    }
}
