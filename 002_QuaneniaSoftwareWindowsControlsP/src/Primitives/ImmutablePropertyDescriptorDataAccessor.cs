using System;
using System.ComponentModel;
using QuaneniaSoftware.Properties.Shared;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/// <summary>
	/// An immutable data accessor for a composite member of a target object.
	/// </summary>
	public class ImmutablePropertyDescriptorDataAccessor : PropertyDescriptorDataAccessorBase {

		// Member variables
		private IPropertyDataAccessor @parent;
		private PropertyDescriptor propertyDescriptor;

		/// <summary>
		/// Initializes a new instance of the <see cref="ImmutablePropertyDescriptorDataAccessor"/> class.
		/// </summary>
		/// <param name="parent">The parent accessor to which the instance belongs.</param>
		/// <param name="propertyDescriptor">A <see cref="PropertyDescriptor"/> instance.</param>
		public ImmutablePropertyDescriptorDataAccessor(IPropertyDataAccessor parent, PropertyDescriptor propertyDescriptor) {
			if (parent == null)
				throw new ArgumentNullException("parent");
			if (propertyDescriptor == null)
				throw new ArgumentNullException("propertyDescriptor");
			this.parent = parent;
			this.propertyDescriptor = propertyDescriptor;

			// Attach to events on the parent
			INotifyPropertyChanged npc = parent as INotifyPropertyChanged;
			if (npc == null)
				return;
			npc.PropertyChanged += this.OnParentPropertyChanged;
		}

		private void OnParentPropertyChanged(object sender, PropertyChangedEventArgs e) {
			if (@"Value" == e.PropertyName) {
				OnIsModifiedChanged();
				OnValueChanged();
			}
		}

		/// <summary>
		/// Disposes of the unmanaged resources used by the instance.
		/// </summary>
		/// <param name="disposing">
		/// <b>true</b> if both managed and native resources should be disposed; otherwise, <b>false</b>.
		/// </param>
		protected override void Dispose(bool disposing) {
			if (!this.IsDisposed) {
				if (this.@parent is INotifyPropertyChanged) {
					// Detach from events on the parent
					((INotifyPropertyChanged)this.@parent).PropertyChanged -= this.OnParentPropertyChanged;
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Gets the <see cref="PropertyDescriptor"/> instance being wrapped by the instance.
		/// </summary>
		public override PropertyDescriptor PropertyDescriptor { get { return this.propertyDescriptor; } }

		/// <summary>
		/// Gets the parent accessor to which the instance belongs.
		/// </summary>
		override public IPropertyDataAccessor Parent { get { return this.@parent; } }

		/// <summary>
		/// Gets the target object.
		/// </summary>
		public override Object Target { get { return this.Parent.Value; } }

		/// <summary>
		/// Gets or sets the value internally.
		/// </summary>
		protected override Object ValueInternal {
			get { return this.PropertyDescriptor.GetValue(this.Target); }
			set {
				var newValue = value;

				// Convert if necessary
				if (newValue != null) {
					var converter = this.Converter;
					if (converter != null) {
						Type objectType = newValue.GetType();
						ITypeDescriptorContext context = this;
						if (converter.CanConvertFrom(context, objectType))
							newValue = converter.ConvertFrom(context, null, newValue);
					}
				}

				// Recreate the target based on all current values with the altered property
				var parentConverter = this.Parent.Converter;
				if (parentConverter != null) {
					var parentInstance = Parent as ITypeDescriptorContext;
					var parentProperties = parentConverter.GetProperties(parentInstance, this.Target);
					var parentValues = new System.Collections.Hashtable(parentProperties.Count);
				    for (var index = 0; index < parentProperties.Count; index++) {
				        if ((this.ValueName != null) && this.ValueName.Equals(parentProperties[index].Name)) {
				            parentValues[parentProperties[index].Name] = newValue;
				        }
				        else {
				            parentValues[parentProperties[index].Name] =
				                parentProperties[index].GetValue(this.Target);
				        }
				    }
				    this.Parent.Value = parentConverter.CreateInstance(parentInstance, parentValues);
				}
			}
		}

	}
}
