using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Threading;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	
	/// <summary>Adapts an <see cref="IPropertyDescriptorDataAccessor" /> object into a type safe collection of sub-data accessors.</summary>
	[SuppressMessage("Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance")]
	public class CollectionPropertyDescriptorDataAccessor : PropertyDescriptorDataAccessor {

		// Fields
		private CollectionChangeNotifier changeNotifier;


		/// <overloads>Initializes a new instance of the <see cref="CollectionPropertyDescriptorDataAccessor" /> class.</overloads>
		/// <summary>Initializes a new instance of the <see cref="CollectionPropertyDescriptorDataAccessor" /> class.</summary>
		/// <param name="target">The object into which the data access applies.</param>
		/// <param name="propertyDescriptor">A <see cref="PropertyDescriptor" /> that identifies the property that provides the data.</param>
		public CollectionPropertyDescriptorDataAccessor(object target, PropertyDescriptor propertyDescriptor) : this(null, target, propertyDescriptor) {
			// We call "this" instead of "base" so call to member virtual method can come last
		}

		/// <summary>Initializes a new instance of the <see cref="CollectionPropertyDescriptorDataAccessor" /> class.</summary>
		/// <param name="parent">The parent <see cref="IPropertyDataAccessor" /> that contains this instance.</param>
		/// <param name="target">The object into which the data access applies.</param>
		/// <param name="propertyDescriptor">A <see cref="PropertyDescriptor" /> that identifies the property that provides the data.</param>
		[SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public CollectionPropertyDescriptorDataAccessor(IPropertyDataAccessor parent, object target, PropertyDescriptor propertyDescriptor) : base(parent, target, propertyDescriptor) {
			object value = null;
			if (target is DispatcherObject dispatcherObject && !dispatcherObject.Dispatcher.CheckAccess()) {
				value = dispatcherObject.Dispatcher.Invoke(DispatcherPriority.Normal, (Converter<object, object>)(arg => Value), null);
			} else value = Value;
			
			changeNotifier = CollectionChangeNotifier.CreateFor(this, value);
		}

		/// <summary>When implemented in a derived class, adds a child to this instance.</summary>
		/// <exception cref="InvalidOperationException">The <see cref="CanAddChild" /> property is <c>false</c>.</exception>
		public override void AddChild() {
			ICollectionTypeConverter collectionHelper = Converter as ICollectionTypeConverter;
			if (collectionHelper == null)
				collectionHelper = CollectionHelperProxy.Instance;

			if (collectionHelper == null)
				return;

			var e = new PropertyDataAccessorChildAddingRoutedEventArgs(PropertyGrid.PropertyChildAddingEvent, this, collectionHelper.CreateItem(this));
			OnNotify(e);
			if (e.Cancel) return;

			collectionHelper.AddItem(this, e.Item);

			if (changeNotifier == null) 
				Refresh();

			OnNotify(new PropertyDataAccessorChildAddedRoutedEventArgs(PropertyGrid.PropertyChildAddedEvent, this, e.Item));
		}

		/// <summary>Gets a value indicating whether a new sub-data accessor child can be added using the <see cref="AddChild" /> method.</summary>
		/// <value>
		/// <c>true</c> if a new sub-data accessor child can be added using the <see cref="AddChild" /> method; otherwise, <c>false</c>.
		/// </value>
		public override bool CanAddChild {
			get {
				ICollectionTypeConverter collectionHelper = Converter as ICollectionTypeConverter;
				if (collectionHelper == null)
					collectionHelper = CollectionHelperProxy.Instance;

				if (collectionHelper == null)
					return false;

				return collectionHelper.CanAddItem(this);
			}
		}

		/// <summary>Gets the <see cref="TypeConverter" /> to use.</summary>
		/// <value>The <see cref="TypeConverter" /> to use, or <c>null</c> if not found.</value>
		protected override TypeConverter ConverterInternal {
			get {
				TypeConverter baseTypeConverter = base.ConverterInternal;
				if ((baseTypeConverter == null) || 
					(baseTypeConverter.GetType() == typeof(CollectionConverter)) || 
					(baseTypeConverter.GetType() == typeof(ArrayConverter)) || 
					(baseTypeConverter.GetType() == typeof(ReferenceConverter)) || 
					(baseTypeConverter.GetType() == typeof(TypeConverter))
				) 
					return PropertyGrid.CollectionConverter;

				return baseTypeConverter;
			}
		}

		/// <summary>Releases the unmanaged resources used by the <see cref="PropertyDataAccessor" /> and optionally releases the managed resources.</summary>
		/// <param name="disposing">
		/// <c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.
		/// </param>
		protected override void Dispose(bool disposing) {
			if (changeNotifier != null) {
				changeNotifier.Dispose();
				changeNotifier = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>Occurs when the value represented by the <see cref="IPropertyDataAccessor" /> has changed.</summary>
		public override void OnValueChanged() {
			if (changeNotifier != null)
				changeNotifier.Dispose();
			changeNotifier = CollectionChangeNotifier.CreateFor(this, Value);
			base.OnValueChanged();
		}

		/// <summary>Called when this instance has been removed from the specified parent.</summary>
		/// <param name="propertyDataAccessor">The <see cref="IPropertyDataAccessor" /> that removed this instance.</param>
		public override void OnRemoved(IPropertyDataAccessor propertyDataAccessor) {
			if (changeNotifier == null)
				Refresh();
		}


		// Types

		#region CollectionChangeNotifier

		/// <summary>Acts as a proxy to watch collection changes.</summary>
		private class CollectionChangeNotifier {

			// Fields
			private WeakReference parent;
			private INotifyCollectionChanged notifyCollectionChanged;
			private INotifyPropertyChanged notifyPropertyChanged;

			/// <summary>Prevents a default instance of the <see cref="CollectionPropertyDescriptorDataAccessor.CollectionChangeNotifier" /> class from being created.</summary>
			/// <param name="parent">The parent <see cref="CollectionPropertyDescriptorDataAccessor" />.</param>
			/// <param name="notifyPropertyChanged">An <see cref="INotifyPropertyChanged" />, or <c>null</c>.</param>
			/// <param name="notifyCollectionChanged">An <see cref="INotifyCollectionChanged" />, or <c>null</c>.</param>
			private CollectionChangeNotifier(CollectionPropertyDescriptorDataAccessor parent, INotifyPropertyChanged notifyPropertyChanged, INotifyCollectionChanged notifyCollectionChanged) {
				this.parent = new WeakReference(parent);
				this.notifyPropertyChanged = notifyPropertyChanged;
				if (notifyPropertyChanged != null)
					notifyPropertyChanged.PropertyChanged += this.PropertyChanged;
				this.notifyCollectionChanged = notifyCollectionChanged;
				if (notifyCollectionChanged != null)
					notifyCollectionChanged.CollectionChanged += this.CollectionChanged;
			}

			/// <summary>Releases the unmanaged resources used by the <see cref="CollectionChangeNotifier" /> and optionally releases the managed resources.</summary>
			public void Dispose() {
				if (notifyCollectionChanged != null) {
					notifyCollectionChanged.CollectionChanged -= this.CollectionChanged;
					notifyCollectionChanged = null;
				}
				if (notifyPropertyChanged != null) {
					notifyPropertyChanged.PropertyChanged -= this.PropertyChanged;
					notifyPropertyChanged = null;
				}
			}

			/// <summary>Creates an instance of the <see cref="CollectionChangeNotifier" /> class.</summary>
			/// <param name="parent">The parent <see cref="CollectionPropertyDescriptorDataAccessor" />.</param>
			/// <param name="target">The object that provides change notifications.</param>
			/// <returns>A <see cref="CollectionChangeNotifier" />, or <c>null</c> if one could not be created for the specified target.</returns>
			public static CollectionChangeNotifier CreateFor(CollectionPropertyDescriptorDataAccessor parent, object target) {
				if ((parent != null) && (target != null)) {
					INotifyPropertyChanged notifyPropertyChanged = target as INotifyPropertyChanged;
					INotifyCollectionChanged notifyCollectionChanged = target as INotifyCollectionChanged;
					if ((notifyPropertyChanged != null) || (notifyCollectionChanged != null))
						return new CollectionChangeNotifier(parent, notifyPropertyChanged, notifyCollectionChanged);
				}
				return null;
			}

			
			// Event Handlers

			/// <summary>Handles the <b>CollectionChanged</b> event.</summary>
			/// <param name="sender">The source of the event.</param>
			/// <param name="e">The <see cref="NotifyCollectionChangedEventArgs" /> instance containing the event data.</param>
			private void CollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
				
				// Get the target and dispose it's change notifier if not found
				CollectionPropertyDescriptorDataAccessor target = parent.Target as CollectionPropertyDescriptorDataAccessor;
				if (target == null)
					Dispose();

				// Otherwise, refresh the parent instance
				else target.Refresh();
			}

			/// <summary>Handles the <b>PropertyChanged</b> event.</summary>
			/// <param name="sender">The source of the event.</param>
			/// <param name="e">The <see cref="PropertyChangedEventArgs" /> instance containing the event data.</param>
			private void PropertyChanged(object sender, PropertyChangedEventArgs e) {

				// If another property changed, return
				if (!string.Equals(e.PropertyName, "Value", System.StringComparison.OrdinalIgnoreCase))
					return;

				// Otherwise, get the target
				CollectionPropertyDescriptorDataAccessor target = parent.Target as CollectionPropertyDescriptorDataAccessor;

				// Dispose the change notifier if not found
				if (target == null)
					Dispose();

				// Otherwise, refresh the parent instance
				else target.Refresh();
			}
		}

		#endregion

		#region CollectionHelperProxy

		private class CollectionHelperProxy : ICollectionTypeConverter {

			// Fields
			private static CollectionHelperProxy instance;


			// Properties
			public static CollectionHelperProxy Instance {
				get {
					if (instance == null)
						instance = new CollectionHelperProxy();
					return instance;
				}
			}


			// Methods
			public bool AddItem(IPropertyDataAccessor propertyDataAccessor, object item) {
				if (propertyDataAccessor == null)
					throw new System.ArgumentNullException("propertyDataAccessor");

				return CollectionHelper.AddItem(propertyDataAccessor.Value, item);
			}

			public bool CanAddItem(IPropertyDataAccessor propertyDataAccessor) {
				if (propertyDataAccessor == null)
					throw new System.ArgumentNullException("propertyDataAccessor");

				return CollectionHelper.CanAddItem(propertyDataAccessor.Value);
			}

			public object CreateItem(IPropertyDataAccessor propertyDataAccessor) {
				if (propertyDataAccessor == null)
					throw new System.ArgumentNullException("propertyDataAccessor");

				return CollectionHelper.CreateItem(propertyDataAccessor.Value);
			}
		}

		#endregion
	}
}
