using System;
using System.ComponentModel;
using System.Windows;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/// <summary>Acts as the base class for all kinds of filter capable of filtering Data Access items.</summary>
	public abstract class DataFilter : FrameworkElement, IDataFilter, QuaneniaSoftware.Windows.ILogicalParent {

		// Filter Changed Event
		public static readonly RoutedEvent FilterChangedEvent;


		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static DataFilter()  {
			// Register the events
			FilterChangedEvent = EventManager.RegisterRoutedEvent("FilterChanged", RoutingStrategy.Bubble, typeof(EventHandler<RoutedEventArgs>), typeof(DataFilter));
			
			// Override the IsEnabled property so the filter can identify when is disabled
			DataFilter.IsEnabledProperty.OverrideMetadata(typeof(DataFilter), new FrameworkPropertyMetadata(true, new PropertyChangedCallback(OnIsEnabledChanged)));
		}


		// Events

		/// <summary>Occurs when a DataFilter has changed and it should be reapplied.</summary>
		[Description("Occurs when a DataFilter has changed and it should be reapplied.")]
		public event EventHandler<RoutedEventArgs> FilterChanged { add { AddHandler(DataFilter.FilterChangedEvent, value); } remove { RemoveHandler(DataFilter.FilterChangedEvent, value); } }


		#region ILogicalParent Interface Implementation

		/// <summary>Adds a logical child.</summary>
		/// <param name="child">The logical child to add.</param>
		void ILogicalParent.AddLogicalChild(object child) {
			this.AddLogicalChild(child);
		}

		/// <summary>Removes a logical child.</summary>
		/// <param name="child">The logical child to remove.</param>
		void ILogicalParent.RemoveLogicalChild(object child) {
			this.RemoveLogicalChild(child);
		}

		#endregion


		// Properties

		/// <summary>Gets whether the parent DataFilter suppresses the FilterChanged event.</summary>
		/// <value><b>true</b> if the parent DataFilter suppresses the FilterChanged event; otherwise <b>false</b>.</value>
		private bool IsParentFilterChangedEventSuppressed { get { DataFilter parentAsDataFilter = this.Parent as DataFilter; if (parentAsDataFilter != null) return parentAsDataFilter.IsFilterChangedEventSuppressed; else return false; } }


		// Methods

		/// <summary>Returns a value indicating whether the the specified Data Access item pass the filter conditions.</summary>
		/// <param name="dataAccessor">The <see cref="IDataAccessor" /> instance to evaluate.</param>
		/// <returns>Returns <b>true</b> if the specified object pass the filter conditions; otherwise <b>false</b>.</returns>
		public abstract bool Filter(IDataAccessor dataAccessor);


		/// <summary>Called when the <b>IsEnabled</b> property changes.</summary>
		/// <param name="d">The object on which the property changed.</param>
		/// <param name="e">The <see cref="DependencyPropertyChangedEventArgs" /> instance containing the event data.</param>
		private static void OnIsEnabledChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			DataFilter instance = (DataFilter)d;
			if (!instance.IsParentFilterChangedEventSuppressed) instance.OnFilterChanged(true);
		}

		/// <summary>Returns whether the FilterChanged event should be suppressed.</summary>
		/// <value><b>true</b> if the FilterChanged event should be suppressed; otherwise <b>false</b>.</value>
		protected virtual bool IsFilterChangedEventSuppressed { 
			get {
				if (!this.IsEnabled) // If the filter is disabled, do not raise FilterChanged events
					return true;
				else return this.IsParentFilterChangedEventSuppressed; // Check the parent filter (if one exists)
			}
		}
		
		/// <summary>Called when the FilterChanged event is being raised on the Control (virtual method used by derived classes).</summary>
		protected void OnFilterChanged() {
			this.OnFilterChanged(false);
		}
		
		/// <summary>Called when the FilterChanged event is being raised on the Control (virtual method used by derived classes).</summary>
		/// <param name="force">Whether to force the calling of the filter changed even when necessary.</param>
		protected virtual void OnFilterChanged(bool force) {
			RoutedEventArgs eventArgs = new RoutedEventArgs(DataFilter.FilterChangedEvent, this);
			// Raise the FilterChanged event on the Control
			if (force || !this.IsFilterChangedEventSuppressed)
				this.RaiseEvent(eventArgs);
		}
	}
}
