using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives
{
	/// <summary>
	/// Represents event arguments that contain a <see cref="IPropertyDataAccessor"/>.
	/// </summary>
	public class PropertyDataAccessorRoutedEventArgs : RoutedEventArgs
	{
		// Fields
		private IPropertyDataAccessor _propertyDataAccessor;

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyDataAccessorRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="propertyDataAccessor">The <see cref="IPropertyDataAccessor"/> associated with the event.</param>
		public PropertyDataAccessorRoutedEventArgs(IPropertyDataAccessor propertyDataAccessor)
			: this(null, propertyDataAccessor) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyDataAccessorRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="routedEvent">The <see cref="RoutedEvent"/> associated with the event.</param>
		/// <param name="propertyDataAccessor">The <see cref="IPropertyDataAccessor"/> associated with the event.</param>
		public PropertyDataAccessorRoutedEventArgs(RoutedEvent routedEvent, IPropertyDataAccessor propertyDataAccessor)
			: this(routedEvent, propertyDataAccessor, null) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyDataAccessorRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="routedEvent">The <see cref="RoutedEvent"/> associated with the event.</param>
		/// <param name="propertyDataAccessor">The <see cref="IPropertyDataAccessor"/> associated with the event.</param>
		/// <param name="source">The object that raised the event.</param>
		public PropertyDataAccessorRoutedEventArgs(RoutedEvent routedEvent, IPropertyDataAccessor propertyDataAccessor, object source) : base(routedEvent, source) {
			this.PropertyDataAccessor = propertyDataAccessor;
		}

		/// <summary>
		/// Gets the <see cref="IPropertyDataAccessor"/> associated with the event.
		/// </summary>
		public IPropertyDataAccessor PropertyDataAccessor {
			get { return _propertyDataAccessor; }
			private set { _propertyDataAccessor = value; }
		}
	}

	/// <summary>
	/// Represents attached event arguments that contain a <see cref="IPropertyDataAccessor"/> and allow for cancellation of the event.
	/// </summary>
	public class CancelPropertyDataAccessorRoutedEventArgs : PropertyDataAccessorRoutedEventArgs
	{
		// Fields
		private bool _cancel;

		/// <summary>
		/// Initializes a new instance of the <see cref="CancelPropertyDataAccessorRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="propertyDataAccessor">The <see cref="IPropertyDataAccessor"/> associated with the event.</param>
		public CancelPropertyDataAccessorRoutedEventArgs(IPropertyDataAccessor propertyDataAccessor)
			: base(propertyDataAccessor) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="CancelPropertyDataAccessorRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="routedEvent">The <see cref="RoutedEvent"/> associated with the event.</param>
		/// <param name="propertyDataAccessor">The <see cref="IPropertyDataAccessor"/> associated with the event.</param>
		public CancelPropertyDataAccessorRoutedEventArgs(RoutedEvent routedEvent, IPropertyDataAccessor propertyDataAccessor)
			: base(routedEvent, propertyDataAccessor) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="CancelPropertyDataAccessorRoutedEventArgs"/> class.
		/// </summary>
		/// <param name="routedEvent">The <see cref="RoutedEvent"/> associated with the event.</param>
		/// <param name="propertyDataAccessor">The <see cref="IPropertyDataAccessor"/> associated with the event.</param>
		/// <param name="source">The object that raised the event.</param>
		public CancelPropertyDataAccessorRoutedEventArgs(RoutedEvent routedEvent, IPropertyDataAccessor propertyDataAccessor, object source)
			: base(routedEvent, propertyDataAccessor, source) { }

		/// <summary>
		/// Gets or sets a value indicating whether the event should be cancelled.
		/// </summary>
		public bool Cancel {
			get { return _cancel; }
			set { _cancel = value; }
		}
	}
}
