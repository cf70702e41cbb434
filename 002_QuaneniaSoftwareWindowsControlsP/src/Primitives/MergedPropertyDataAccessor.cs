using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>
	/// A <see cref="IPropertyDataAccessor"/> that merges other <see cref="IPropertyDataAccessor">IPropertyDataAccessor</see> instances for use with a
	/// <see cref="SelectedObjectCollectionDataAccessor"/>.
	/// </summary>
	public class MergedPropertyDataAccessor : CachedPropertyDataAccessorBase, IDataErrorInfo {

		[Flags]
		private enum Flags {
			UpdatingValue = 1,
		}

		private class FlagManager {
			private Flags flags;

			internal bool IsSet(Flags flag) {
				return (this.flags & flag) == flag;
			}

			internal void Set(Flags flag, bool value) {
				if (value)
					this.flags |= flag;
				else
					this.flags &= ~flag;
			}
		}
		
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Framework-level interfaces do not need Strict-level behaviors.")]
		string IDataErrorInfo.Error {
			get {
				foreach (IPropertyDataAccessor propertyDataAccessor in this.PropertyDataAccessors) {
					IDataErrorInfo error = propertyDataAccessor as IDataErrorInfo;
					if (error != null) {
						string errorMessage = error.Error;
						if (!String.IsNullOrEmpty(errorMessage))
							return errorMessage;
					}
				}
				return null;
			}
		}

		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Framework-level interfaces do not need Strict-level behaviors.")]
		string IDataErrorInfo.this[string columnName] {
			get {
				foreach (IPropertyDataAccessor propertyDataAccessor in this.PropertyDataAccessors) {
					IDataErrorInfo error = propertyDataAccessor as IDataErrorInfo;
					if (error != null) {
						string errorMessage = error[columnName];
						if (!String.IsNullOrEmpty(errorMessage))
							return errorMessage;
					}
				}
				return null;
			}
		}
		
		private void OnPropertyChanged(object sender, PropertyChangedEventArgs e) {
			// If we're updating the value, skip this code to avoid re-entrancy
			if (this.UpdatingValue)
				return;

			this.OnIsModifiedChanged();
			this.OnValueChanged();
		}

		private IPropertyDataAccessor parent;
		private PropertyChangedEventHandler propertyChangedEventHandler;
		private IList<IPropertyDataAccessor> propertyDataAccessors;

		/// <summary>
		/// Initializes a new instance of the <see cref="MergedPropertyDataAccessor"/> class.
		/// </summary>
		/// <param name="propertyDataAccessors">A <see cref="IList{T}">IList&lt;IPropertyDataAccessor&gt;</see> of property data accessors to merge.</param>
		/// <exception cref="ArgumentNullException"><c>propertyDataAccessors</c> is <c>null</c>.</exception>
		/// <exception cref="ArgumentException"><c>propertyDataAccessors</c> contains no accessors.</exception>
		public MergedPropertyDataAccessor(IList<IPropertyDataAccessor> propertyDataAccessors)
			: this(null, propertyDataAccessors) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="MergedPropertyDataAccessor"/> class.
		/// </summary>
		/// <param name="parent">A <see cref="IPropertyDataAccessor"/> that is the parent.</param>
		/// <param name="propertyDataAccessors">A <see cref="IList{T}">IList&lt;IPropertyDataAccessor&gt;</see> of property data accessors to merge.</param>
		/// <exception cref="ArgumentNullException"><c>propertyDataAccessors</c> is <c>null</c>.</exception>
		/// <exception cref="ArgumentException"><c>propertyDataAccessors</c> contains no accessors.</exception>
		public MergedPropertyDataAccessor(IPropertyDataAccessor parent, IList<IPropertyDataAccessor> propertyDataAccessors) {
			#region Validation
			if (propertyDataAccessors == null)
				throw new ArgumentNullException("propertyDataAccessors");
			if (propertyDataAccessors.Count == 0)
				throw new ArgumentException(@"The specified propertyDataAccessors list cannot contain zero accessors.", "propertyDataAccessors");
			foreach (IPropertyDataAccessor propertyDataAccessor in propertyDataAccessors) {
				if (propertyDataAccessor == null)
					throw new ArgumentNullException("propertyDataAccessors", @"The specified propertyDataAccessors list cannot contain null accessors.");
			}
			#endregion

			this.parent = parent;

			// Wire up the property changed event handlers
			this.PropertyDataAccessors = propertyDataAccessors;
			this.propertyChangedEventHandler = new PropertyChangedEventHandler(this.OnPropertyChanged);
			foreach (IPropertyDataAccessor propertyDataAccessor in propertyDataAccessors) {
				INotifyPropertyChanged notifyPropertyChangedPropertyDataAccessor = propertyDataAccessor as INotifyPropertyChanged;
				if (notifyPropertyChangedPropertyDataAccessor != null)
					notifyPropertyChangedPropertyDataAccessor.PropertyChanged += this.propertyChangedEventHandler;
			}
		}

		private FlagManager flagManager = new FlagManager();

		private bool UpdatingValue {
			get { return this.flagManager.IsSet(MergedPropertyDataAccessor.Flags.UpdatingValue); }
			set { this.flagManager.Set(MergedPropertyDataAccessor.Flags.UpdatingValue, value); }
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="IPropertyDataAccessor"/> can be reset to its default value.
		/// </summary>
		/// <value><c>true</c> if the <see cref="IPropertyDataAccessor"/> can be reset to its default value; otherwise, <c>false</c>.</value>
		public override bool CanReset {
			get {
				foreach (IPropertyDataAccessor propertyDataAccessor in this.PropertyDataAccessors) {
					if (!propertyDataAccessor.CanReset)
						return false;
				}
				return true;
			}
		}

		/// <summary>
		/// Gets the category of the property.
		/// </summary>
		/// <value>The category of the property.</value>
		protected override string CategoryInternal {
			get { return this.PropertyDataAccessors[0].Category; }
		}

		/// <summary>
		/// Gets the type converter for the value.
		/// </summary>
		/// <value>The type converter for the value.</value>
		protected override TypeConverter ConverterInternal {
			get { return this.PropertyDataAccessors[0].Converter; }
		}

		/// <summary>
		/// Gets the description of the property.
		/// </summary>
		/// <value>The description of the property.</value>
		protected override string DescriptionInternal {
			get { return this.PropertyDataAccessors[0].Description; }
		}

		/// <summary>
		/// Gets the name displayed for the property.
		/// </summary>
		/// <value>The name displayed for the property.</value>
		protected override string DisplayNameInternal {
			get { return this.PropertyDataAccessors[0].DisplayName; }
		}

		/// <summary>
		/// Releases the unmanaged resources used by the object and optionally releases the managed resources.
		/// </summary>
		/// <param name="disposing"><c>true</c> to release both managed and unmanaged resources; <c>false</c> to release only unmanaged resources.</param>
		protected override void Dispose(bool disposing) {
			if (this.propertyChangedEventHandler != null) {
				foreach (IPropertyDataAccessor propertyDataAccessor in this.PropertyDataAccessors) {
					INotifyPropertyChanged notifyPropertyChangedPropertyDataAccessor = propertyDataAccessor as INotifyPropertyChanged;
					if (notifyPropertyChangedPropertyDataAccessor != null)
						notifyPropertyChangedPropertyDataAccessor.PropertyChanged -= this.propertyChangedEventHandler;
				}
				this.propertyChangedEventHandler = null;
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="IPropertyDataAccessor"/> can display only standard values.
		/// </summary>
		/// <value>
		/// <c>true</c> if the <see cref="IPropertyDataAccessor"/> can display only standard values; <c>false</c> if it can also display additional arbitrary values that are not on the standard values list.
		/// </value>
		protected override bool IsLimitedToStandardValuesInternal {
			get {
				foreach (IPropertyDataAccessor propertyDataAccessor in this.PropertyDataAccessors) {
					if (propertyDataAccessor.IsLimitedToStandardValues)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the <see cref="IPropertyDataAccessor"/> can be merged into a single editor with other property data accessors.
		/// </summary>
		/// <value>
		/// <c>true</c> if the <see cref="IPropertyDataAccessor"/> can be merged into a single editor with other property data accessors; otherwise, <c>false</c>.
		/// </value>
		protected override bool IsMergableInternal {
			get { return false; }
		}

		/// <summary>
		/// Gets a value indicating whether the property data has been modified since the data was last persisted.
		/// </summary>
		/// <value><c>true</c> if the property data has been modified since the data was last persisted; otherwise, <c>false</c>.</value>
		protected override bool IsModifiedInternal {
			get {
				foreach (IPropertyDataAccessor propertyDataAccessor in this.PropertyDataAccessors) {
					if (propertyDataAccessor.IsModified)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the property is read-only.
		/// </summary>
		/// <value><c>true</c> if the property is read-only; otherwise, <c>false</c>.</value>
		protected override bool IsReadOnlyInternal {
			get {
				foreach (IPropertyDataAccessor propertyDataAccessor in this.PropertyDataAccessors) {
					if (propertyDataAccessor.IsReadOnly)
						return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Gets the template used to format the name.
		/// </summary>
		/// <value>The template used to format the name.</value>
		protected override DataTemplate NameTemplateInternal {
			get { return this.PropertyDataAccessors[0].NameTemplate; }
		}

		/// <summary>
		/// Gets the name template key.
		/// </summary>
		/// <value>The name template key.</value>
		protected override object NameTemplateKeyInternal {
			get { return this.PropertyDataAccessors[0].NameTemplateKey; }
		}

		/// <summary>
		/// Gets the name template selector.
		/// </summary>
		/// <value>The name template selector.</value>
		protected override DataTemplateSelector NameTemplateSelectorInternal {
			get { return this.PropertyDataAccessors[0].NameTemplateSelector; }
		}

		/// <summary>
		/// Gets the parent of the <see cref="IPropertyDataAccessor"/>.
		/// </summary>
		/// <value>The <see cref="IPropertyDataAccessor"/> that is the parent.</value>
		public override IPropertyDataAccessor Parent {
			get { return this.parent; }
		}

		/// <summary>
		/// Gets the <see cref="IList{T}">IList&lt;IPropertyDataAccessor&gt;</see> of property data accessors being merged.
		/// </summary>
		/// <value>The <see cref="IList{T}">IList&lt;IPropertyDataAccessor&gt;</see> of property data accessors being merged.</value>
		public IList<IPropertyDataAccessor> PropertyDataAccessors {
			get { return this.propertyDataAccessors; }
			private set { this.propertyDataAccessors = value; }
		}

		/// <summary>
		/// Resets the value of the property to its default value.
		/// </summary>
		public override void Reset() {
			foreach (IPropertyDataAccessor propertyDataAccessor in this.PropertyDataAccessors)
				propertyDataAccessor.Reset();
		}

		/// <summary>
		/// Gets a collection containing the valid values for the property.
		/// </summary>
		/// <value>A collection containing the valid values for the property.</value>
		protected override System.Collections.IEnumerable StandardValuesInternal {
			get { return this.PropertyDataAccessors[0].StandardValues; }
		}

		/// <summary>
		/// Gets a collection of strings containing the valid values for the property.
		/// </summary>
		/// <value>A collection of strings containing the valid values for the property.</value>
		protected override IEnumerable<string> StandardValuesAsStringsInternal {
			get { return this.PropertyDataAccessors[0].StandardValuesAsStrings; }
		}

		/// <summary>
		/// Gets the <see cref="IPropertyDataAccessor"/> target.
		/// </summary>
		/// <value>The <see cref="IPropertyDataAccessor"/> target.</value>
		public override object Target {
			get {
				object[] targets = new object[this.PropertyDataAccessors.Count];
				for (int index = 0; index < this.PropertyDataAccessors.Count; index++)
					targets[index] = this.PropertyDataAccessors[index].Target;
				return targets;
			}
		}

		/// <summary>
		/// Gets or sets the value shared by all merged property data accessors.
		/// </summary>
		/// <value>The value shared by all merged property data accessors, or <c>null</c> if the values differ.</value>
		protected override object ValueInternal {
			get {
				object commonValue = this.PropertyDataAccessors[0].Value;
				if (commonValue != null) {
					for (int index = 1; index < this.PropertyDataAccessors.Count; index++) {
						if (!commonValue.Equals(this.PropertyDataAccessors[index].Value))
							return null;
					}
				}
				return commonValue;
			}
			set {
				this.UpdatingValue = true;
				try {
					foreach (IPropertyDataAccessor propertyDataAccessor in this.PropertyDataAccessors)
						propertyDataAccessor.Value = value;
				}
				finally {
					this.UpdatingValue = false;
				}
			}
		}

		/// <summary>
		/// Gets the display name for the value.
		/// </summary>
		/// <value>The display name for the value.</value>
		protected override string ValueNameInternal {
			get { return this.PropertyDataAccessors[0].ValueName; }
		}

		/// <summary>
		/// Gets the values.
		/// </summary>
		/// <value>The values.</value>
		protected override object[] ValuesInternal {
			get {
				object[] values = new object[this.PropertyDataAccessors.Count];
				for (int index = 0; index < this.PropertyDataAccessors.Count; index++) {
					values[index] = this.PropertyDataAccessors[index].Value;
				}
				return values;
			}
		}


		/// <summary>
		/// Gets the template used to format the value.
		/// </summary>
		/// <value>The template used to format the value.</value>
		protected override DataTemplate ValueTemplateInternal {
			get { return this.PropertyDataAccessors[0].ValueTemplate; }
		}

		/// <summary>
		/// Gets the value template key.
		/// </summary>
		/// <value>The value template key.</value>
		protected override object ValueTemplateKeyInternal {
			get { return this.PropertyDataAccessors[0].ValueTemplateKey; }
		}

		/// <summary>
		/// Gets the value template selector.
		/// </summary>
		/// <value>The value template selector.</value>
		protected override DataTemplateSelector ValueTemplateSelectorInternal {
			get { return this.PropertyDataAccessors[0].ValueTemplateSelector; }
		}

		/// <summary>
		/// Gets the <see cref="Type"/> of the value.
		/// </summary>
		/// <value>The <see cref="Type"/> of the value.</value>
		protected override Type ValueTypeInternal {
			get { return this.PropertyDataAccessors[0].ValueType; }
		}
	}
}
