/*
 * Base view model for dialogs. It binds itself as the DataContext of the view it is given and
 * exposes Trigger, Message and default Yes, No and Cancel commands, each of which only resets
 * Trigger to false. SetDialog attaches a DialogContainer whose Closed event calls Close, and Close
 * raises this model's Closed event on its first call only. Dispose runs the OnDisposing hook and
 * detaches the view's DataContext, once.
 */
using System;
using System.Windows.Input;
using LandeVio.Core;
using LandeVio.UI.Core;
using LandeVio.UI.Core.Extensions;
using LandeVio.UI.Dialogs;
using LandeVio.UI.Dialogs.Views;

namespace App.Printing
{
	abstract class DialogViewModelBase<TView> : Observable, IDialogViewModel, IDisposable
		where TView :  System.Windows.FrameworkElement
	{
		#region Fields
		/// <summary>
		/// The first container passed to SetDialog; later containers are ignored.
		/// </summary>
		DialogContainer _dialog;
		/// <summary>
		/// Counts Close calls so that only the first one raises Closed, even when calls race across
		/// threads.
		/// </summary>
		int _closeCount;
		Action<IDialogViewModel> _closedEvent;
		bool _disposed;

		bool m_bTrigger;
		String m_sMessage;
		#endregion

		#region Constructor(s)
		protected DialogViewModelBase( TView view )
		{
			this.View = view;
			this.View.DataContext = this;

            // Create default commands
			this.Trigger = false;
			this.Message = String.Empty;
			// Derived classes may replace these defaults through the protected setters on the
			// command properties.
			this.YesCommand = new RelayCommand<object>( _ => this.Trigger = false );
			this.NoCommand = new RelayCommand<object>( _ => this.Trigger = false );
			this.CancelCommand = new RelayCommand<object>( _ => this.Trigger = false );
		}
		#endregion

		#region Properties
		public virtual string Title { get { return string.Empty; } }

		public TView View { get; private set; }
		#endregion

		#region Methods

		public void SetDialog( DialogContainer dialog )
		{
			// Guards against attaching to a second container, which would subscribe OnDialogClosed
			// twice.
			if( null != _dialog )
				return;

			_dialog = dialog;
			_dialog.Closed += this.OnDialogClosed;
			// The view re-reads every property, including those set after it was bound.
			this.OnPropertyChanged(string.Empty);
		}

		/// <summary>
		/// Derived classes that override this must call the base method, or Closed will not be
		/// raised when the container closes.
		/// </summary>
		protected virtual void OnDialogClosed( object sender, EventArgs e )
		{
			this.Close();
		}

		#endregion

		#region IDialogViewModel Implementation

		public void Close()
		{
			// Interlocked.Increment returns the new count, so only the call that moves it from 0
			// to 1 raises the event. For example, calls from the container and from a command both
			// increment, but only the first one raises.
			if( System.Threading.Interlocked.Increment( ref _closeCount ) == 1 )
				_closedEvent.Raise( this );
		}

		public event Action<IDialogViewModel> Closed
		{
			add { _closedEvent += value; }
			remove { _closedEvent -= value; }
		}

        public bool Trigger
        {
            get { return m_bTrigger;  }
            protected set
            {
                m_bTrigger = value;
                this.OnPropertyChanged("Trigger");
            }
        }

		public string Message
		{
            get { return m_sMessage; }
            protected set
            {
                m_sMessage = value;
                this.OnPropertyChanged("Message");
            }
		}

        public virtual ICommand YesCommand { get; protected set; }
        
        public virtual ICommand NoCommand { get; protected set; }
        
        public virtual ICommand CancelCommand { get; protected set; }
        
		#endregion

		#region IDisposable Implementation

		public void Dispose()
		{
			this.Dispose( true );
			GC.SuppressFinalize( this );
		}

		void Dispose( bool disposing )
		{
			// Repeated Dispose calls return here, so OnDisposing and the DataContext reset each
			// run at most once.
			if( _disposed )
				return;

			_disposed = true;

			if( disposing )
			{
				this.OnDisposing();
				// Cleared after OnDisposing so the hook can still reach the view's bound state.
				this.View.DataContext = null;
			}
		}

		protected virtual void OnDisposing()
		{
		}

		#endregion
	}
}
