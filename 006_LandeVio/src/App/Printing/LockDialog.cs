/*
 * Lock confirmation: publishes a LockDesignEvent carrying the entered password through the
 * container's event aggregator, then closes the dialog.
 */
using LandeVio.UI.Events;
using Microsoft.Practices.Unity;
using Microsoft.Practices.Prism.Events;

namespace App.Printing
{
	using LandeVio.UI;

	internal sealed class LockDialog : LockDialogBase
	{
		
		public LockDialog(IUnityContainer container)
			: base(container)
		{
		}

        protected override void Confirm()
		{
			// Publish the lock event
			var eventParameters = new LockUnlockEventParameters(Password);
			
			Container.Resolve<IEventAggregator>()
				.GetEvent<LockDesignEvent>()
				.Publish(eventParameters);
			
			Close();
		}
	}
}
