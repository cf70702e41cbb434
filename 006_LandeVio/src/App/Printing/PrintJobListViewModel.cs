/*
 * Dialog model for the print status list. The constructor resolves the event aggregator and the
 * job queue from the container and exposes the queue's Jobs collection for binding. Cancelling the
 * selected job sets AbortJob on its context and publishes a PrintCancelEvent carrying the job's
 * name. CloseCommand uses the base Close, so Closed is raised once.
 */
using Microsoft.Practices.Prism.Events;
using Microsoft.Practices.Unity;
using System;
using System.Collections.ObjectModel;
using System.Windows.Input;
using Common.Logging;
using LandeVio.UI.Core;
using LandeVio.UI.Dialogs;
using LandeVio.UI.Dialogs.Views;
using LandeVio.UI.Printing;

namespace App.Printing
{
	/// <summary>
	/// Lists the jobs of the resolved LandeVioJobQueue and lets the user cancel the selected one.
	/// </summary>
	sealed class PrintJobListViewModel : 
        DialogViewModelBase<PrintJobListView>
	{
		#region Properties
        private static readonly ILog logger = LogManager.GetCurrentClassLogger();

        public ObservableCollection<LandeVioJob> PrintJobs
        {
            get { return m_PrintJobs; }
            private set { m_PrintJobs = value; }
        }

        public ICommand CloseCommand { get; private set; }

        public ICommand CancelPrintJobCommand { get; private set; }

        public override string Title
		{ 
			get { return LandeVio.UI.Core.Resources.Strings.General.PrintStatusTitle; } 
		}
        #endregion

		#region Fields
        private LandeVioJob m_selectedItem;
        readonly IEventAggregator m_eventAggregator;
        private ObservableCollection<LandeVioJob> m_PrintJobs;
		#endregion

		#region Constructor(s)
		public PrintJobListViewModel( IUnityContainer container )
			: base( new PrintJobListView() )
		{
            // A null container throws ArgumentNullException before anything is resolved.
            if (null == container)
                throw new ArgumentNullException("container");

            m_eventAggregator = container.Resolve<IEventAggregator>();
            // A null aggregator from the container is reported as NullReferenceException, so
            // cancel requests never publish through a missing aggregator.
            if (null == m_eventAggregator)
                throw new NullReferenceException("[PrintJobListViewModel] -> m_eventAggregator is NULL.");

            // The can-execute predicate always returns true.
            this.CloseCommand = new RelayCommand(_ => Close(), _ => true);
            this.CancelPrintJobCommand = new RelayCommand(_ => this.OnCancelPrintJob());

			// The job queue is resolved after the commands are created; Jobs is taken from it
			// here.
			this.PrintJobs = container.Resolve<LandeVioJobQueue>().Jobs;			
		}
		#endregion

        #region Selected Item
        public LandeVioJob SelectedItem
        {
            get { return m_selectedItem; }
            set
            {
                // The assignment and the notification are skipped when the new value equals the
                // current one by the != operator.
                if (value != m_selectedItem)
                {
                    m_selectedItem = value;
                    this.OnPropertyChanged("SelectedItem");
                }
            }
        }

        /// <summary>
        /// Cancels in two steps: it first flags the job's context to abort, then publishes the job
        /// name for other listeners.
        /// </summary>
        private void OnCancelPrintJob()
        {
            var obj = this.SelectedItem;
            // With nothing selected, a warning is logged and nothing is aborted or published.
            if (null == obj)
            {
                logger.Warn(
                    "[PrintJobListViewModel.OnCancelPrintJob] -> selected item must be selected.");
                return;
            }

            // A selected job without a context is also only logged, because AbortJob has nowhere
            // to be set.
            if (null == obj.Context)
            {
                logger.Warn("[PrintJobListViewModel.CancelPrintJob] -> selected item context is null");
                return;
            }

            obj.Context.AbortJob = true;
            m_eventAggregator.GetEvent<LandeVio.UI.Events.PrintCancelEvent>().Publish(obj.Name);
        }
        #endregion
	}
}
