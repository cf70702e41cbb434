using QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors;
using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives
{
	/// <summary>
	/// Represents a <see cref="IPropertyDataAccessor"/> associated with a <see cref="PropertyDescriptor"/>.
	/// </summary>
	public class PropertyDescriptorDataAccessor : PropertyDescriptorDataAccessorBase
	{
		/// <summary>
		/// Handles the value change notification for the parent value.
		/// </summary>
		private class PropertyDescriptorChangeNotifier
		{
			private static object lockObject = new object();
			private WeakReference weakReferenceTarget;
			private PropertyDescriptor propertyDescriptor;
			private object target;
			private EventHandler eventHandler;

			/// <summary>
			/// Initializes a new instance of the <see cref="PropertyDescriptorChangeNotifier"/> class.
			/// </summary>
			/// <param name="target">The target <see cref="PropertyDescriptorDataAccessor"/> to manage.</param>
			/// <param name="sourceTarget">The source target of the property descriptor.</param>
			/// <param name="propertyDescriptor">The <see cref="PropertyDescriptor"/> to hook into.</param>
			private PropertyDescriptorChangeNotifier(PropertyDescriptorDataAccessor target, object sourceTarget, PropertyDescriptor propertyDescriptor)
			{
				this.weakReferenceTarget = new WeakReference(target);
				this.target = sourceTarget;
				this.propertyDescriptor = propertyDescriptor;
				this.eventHandler = new EventHandler(this.OnValueChanged);
				propertyDescriptor.AddValueChanged(sourceTarget, this.eventHandler);
			}

			/// <summary>
			/// Unhooks the event handler.
			/// </summary>
			public void Unhook()
			{
				if ((this.propertyDescriptor == null) && (this.target == null) && (this.eventHandler == null))
					return;

				lock (lockObject)
				{
					if ((this.propertyDescriptor != null) && (this.target != null) && (this.eventHandler != null))
						this.propertyDescriptor.RemoveValueChanged(this.target, this.eventHandler);
					this.propertyDescriptor = null;
					this.target = null;
					this.eventHandler = null;
				}
			}

			/// <summary>
			/// Tries to create a new instance of the <see cref="PropertyDescriptorChangeNotifier"/> class.
			/// </summary>
			/// <param name="target">The target <see cref="PropertyDescriptorDataAccessor"/> to manage.</param>
			/// <param name="sourceTarget">The source target of the property descriptor.</param>
			/// <param name="propertyDescriptor">The <see cref="PropertyDescriptor"/> to hook into.</param>
			public static PropertyDescriptorDataAccessor.PropertyDescriptorChangeNotifier TryCreate(PropertyDescriptorDataAccessor target, object sourceTarget, PropertyDescriptor propertyDescriptor)
			{
				lock (lockObject)
				{
					if ((target != null) && (sourceTarget != null) && (propertyDescriptor != null) && (propertyDescriptor.SupportsChangeEvents))
						return new PropertyDescriptorChangeNotifier(target, sourceTarget, propertyDescriptor);
				}
				return null;
			}

			/// <summary>
			/// Handles the ValueChanged event.
			/// </summary>
			/// <param name="sender">The source of the event.</param>
			/// <param name="e">An <see cref="EventArgs"/> that contains the event data.</param>
			[SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "target")]
			private void OnValueChanged(object sender, EventArgs e)
			{
				var target = this.weakReferenceTarget.Target as PropertyDescriptorDataAccessor;
				if (target == null)
					this.Unhook();
				else
					target.OnValueChanged(sender, e);
			}
		}

		private PropertyDescriptorChangeNotifier changeNotifier;

		private IPropertyDataAccessor parent;
		private PropertyDescriptor propertyDescriptor;
		private object target;

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyDescriptorDataAccessor"/> class.
		/// </summary>
		/// <param name="target">The target object of the property.</param>
		/// <param name="propertyName">The name of the property to inspect on the <paramref name="target"/>.</param>
		public PropertyDescriptorDataAccessor(object target, string propertyName) : this(target, propertyName, null) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyDescriptorDataAccessor"/> class.
		/// </summary>
		/// <param name="target">The target object of the property.</param>
		/// <param name="propertyName">The name of the property to inspect on the <paramref name="target"/>.</param>
		/// <param name="attributes">An array of <see cref="Attribute"/> objects that describe categories used in the filter.</param>
		public PropertyDescriptorDataAccessor(object target, string propertyName, Attribute[] attributes) {
			if (target == null)
				throw new ArgumentNullException("target");
			if (propertyName == null)
				throw new ArgumentNullException("propertyName");
			
			var propertyDescriptor = new ReflectionPropertyDescriptor(target.GetType(), propertyName, attributes);
			this.Initialize(null, target, propertyDescriptor);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyDescriptorDataAccessor"/> class.
		/// </summary>
		/// <param name="target">The target object of the property.</param>
		/// <param name="propertyDescriptor">The <see cref="PropertyDescriptor"/> to inspect on the <paramref name="target"/>.</param>
		public PropertyDescriptorDataAccessor(object target, PropertyDescriptor propertyDescriptor) {
			this.Initialize(null, target, propertyDescriptor);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyDescriptorDataAccessor"/> class.
		/// </summary>
		/// <param name="parent">The parent data accessor.</param>
		/// <param name="target">The target object of the property.</param>
		/// <param name="propertyDescriptor">The <see cref="PropertyDescriptor"/> to inspect on the <paramref name="target"/>.</param>
		public PropertyDescriptorDataAccessor(IPropertyDataAccessor parent, object target, PropertyDescriptor propertyDescriptor) {
			this.Initialize(parent, target, propertyDescriptor);
		}

		/// <summary>
		/// Initializes the instance.
		/// </summary>
		/// <param name="parent">The parent data accessor.</param>
		/// <param name="target">The target object of the property.</param>
		/// <param name="propertyDescriptor">The <see cref="PropertyDescriptor"/> to inspect on the <paramref name="target"/>.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "parent")]
		[SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "target")]
		[SuppressMessage("Microsoft.Maintainability", "CA1500:VariableNamesShouldNotMatchFieldNames", MessageId = "propertyDescriptor")]
		private void Initialize(IPropertyDataAccessor parent, object target, PropertyDescriptor propertyDescriptor) {
			if (target == null)
				throw new ArgumentNullException("target");
			if (propertyDescriptor == null)
				throw new ArgumentNullException("propertyDescriptor");

			this.parent = parent;
			this.target = target;
			this.propertyDescriptor = propertyDescriptor;

			this.changeNotifier = PropertyDescriptorChangeNotifier.TryCreate(this, target, propertyDescriptor);
		}

		/// <summary>
		/// Called when the value is changed.
		/// </summary>
		/// <param name="sender">The source of the call.</param>
		/// <param name="e">An <see cref="EventArgs"/> object that contains the event data.</param>
		private void OnValueChanged(object sender, EventArgs e) {
			this.OnIsModifiedChanged();
			this.OnValueChanged();
		}

		/// <summary>
		/// Releases all resources used by the this instance.
		/// </summary>
		/// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing) {
			if (this.changeNotifier != null) {
				this.changeNotifier.Unhook();
				this.changeNotifier = null;
			}
			base.Dispose(disposing);
		}

		#region PropertyDescriptorDataAccessorBase Overrides

		/// <summary>
		/// Gets the parent <see cref="IPropertyDataAccessor"/>.
		/// </summary>
		public override IPropertyDataAccessor Parent {
			get { return this.parent; }
		}

		/// <summary>
		/// Gets the <see cref="PropertyDescriptor"/> instance.
		/// </summary>
		public override PropertyDescriptor PropertyDescriptor {
			get { return this.propertyDescriptor; }
		}

		/// <summary>
		/// Gets the target object.
		/// </summary>
		public override object Target {
			get { return this.target; }
		}

		/// <summary>
		/// Gets or sets the value corresponding to the accessed property.
		/// </summary>
		/// <returns>The value corresponding to the accessed property.</returns>
		protected override object ValueInternal {
			get { return this.PropertyDescriptor.GetValue(this.Target); }
			set {
				if (value != null) {
					var typeConverter = this.PropertyDescriptor.Converter;
					var valueType = value.GetType();
					if ((typeConverter != null) && (typeConverter.CanConvertFrom(this, valueType)))
						value = typeConverter.ConvertFrom(this, null, value);
				}

				this.PropertyDescriptor.SetValue(this.Target, value);
			}
		}
		#endregion PropertyDescriptorDataAccessorBase Overrides
	}
}
