using System;
using System.ComponentModel;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {
	/// <summary>
	/// Represents a <see cref="DataFilter"/> that filters <see cref="IPropertyDataAccessor"/> objects.
	/// </summary>
	[DesignTimeVisible(false)]
	public class PropertyStringFilter : StringFilterBase {
		#region Private Static Methods

		private static void OnSourcePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			PropertyStringFilter instance = (PropertyStringFilter)d;
			instance.OnFilterChanged();
		}

		#endregion

		#region Dependency Properties

		/// <summary>
		/// Registers the <see cref="Source"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SourceProperty = DependencyProperty.Register(
			"Source",
			typeof(PropertyStringFilterSource),
			typeof(PropertyStringFilter),
			new FrameworkPropertyMetadata(PropertyStringFilterSource.ValueName, new PropertyChangedCallback(OnSourcePropertyChanged))
		);
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes the <see cref="PropertyStringFilter"/> class.
		/// </summary>
		static PropertyStringFilter() {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyStringFilter"/> class.
		/// </summary>
		public PropertyStringFilter() {
		}

		#endregion

		/// <summary>
		/// Returns a value indicating if the specified <see cref="IDataAccessor"/> should be shown based on the current filter.
		/// </summary>
		/// <param name="dataAccessor">The <see cref="IDataAccessor"/> on which to evaluate the filter.</param>
		/// <returns>
		/// true if the specified <see cref="IDataAccessor"/> should be shown; otherwise, false.
		/// </returns>
		public override bool Filter(IDataAccessor dataAccessor) {
			if (this.IsEnabled == false) return false;

			IPropertyDataAccessor info = dataAccessor as IPropertyDataAccessor;
			if (info == null) return false;

			String value = null;
			switch (Source) {
				case PropertyStringFilterSource.Category:
					value = info.Category;
					break;

				case PropertyStringFilterSource.DisplayName:
					value = info.DisplayName;
					break;

				case PropertyStringFilterSource.Description:
					value = info.Description;
					break;

				case PropertyStringFilterSource.ValueName:
					value = info.ValueName;
					break;

				case PropertyStringFilterSource.ValueType:
					if (info.ValueType != null) value = info.ValueType.Name;
					break;
				
			}

			if (value == null) return false;

			return this.Filter(value);
		}

		#region Public Properties

		/// <summary>
		/// Gets or sets the <see cref="PropertyStringFilterSource"/> being filtered.
		/// </summary>
		/// <value>The <see cref="PropertyStringFilterSource"/> being filtered. The default is <see cref="PropertyStringFilterSource.ValueName"/>.</value>
		public PropertyStringFilterSource Source {
			get { return (PropertyStringFilterSource)GetValue(SourceProperty); }
			set { SetValue(SourceProperty, value); }
		}
		#endregion

	}
}
