using System.ComponentModel;
using System.Windows;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {
	/// <summary>
	/// Represents a <see cref="BooleanFilterBase"/> that filters <see cref="IPropertyDataAccessor"/> objects.
	/// </summary>
	[DesignTimeVisible(false)]
	public class PropertyBooleanFilter : BooleanFilterBase {
		#region Private Static Methods

		private static void OnSourcePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
			PropertyBooleanFilter instance = (PropertyBooleanFilter)d;
			instance.OnFilterChanged();
		}

		#endregion

		#region Dependency Properties

		/// <summary>
		/// Identifies the <see cref="Source"/> dependency property.
		/// </summary>
		public static readonly DependencyProperty SourceProperty = DependencyProperty.Register(
			"Source",
			typeof(PropertyBooleanFilterSource),
			typeof(PropertyBooleanFilter),
			new FrameworkPropertyMetadata(PropertyBooleanFilterSource.IsReadOnly, new PropertyChangedCallback(OnSourcePropertyChanged))
		);
		#endregion

		#region Constructors

		/// <summary>
		/// Initializes the <see cref="PropertyBooleanFilter"/> class.
		/// </summary>
		static PropertyBooleanFilter() {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyBooleanFilter"/> class.
		/// </summary>
		public PropertyBooleanFilter() {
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

			bool value = true;

			switch (Source) {
				case PropertyBooleanFilterSource.CanReset:
					value = info.CanReset;
					break;
				
				case PropertyBooleanFilterSource.IsLimitedToStandardValues:
					value = info.IsLimitedToStandardValues;
					break;

				case PropertyBooleanFilterSource.IsMergable:
					value = info.IsMergable;
					break;

				case PropertyBooleanFilterSource.IsModified:
					value = info.IsModified;
					break;

				case PropertyBooleanFilterSource.IsReadOnly:
					value = info.IsReadOnly;
					break;

			}

			return this.Filter(value);
		}

		#region Public Properties

		/// <summary>
		/// Gets or sets the <see cref="PropertyBooleanFilterSource"/> targeted by the filter.
		/// </summary>
		/// <value>The <see cref="PropertyBooleanFilterSource"/> targeted by the filter. The default is <see cref="PropertyBooleanFilterSource.IsReadOnly"/>.</value>
		public PropertyBooleanFilterSource Source {
			get { return (PropertyBooleanFilterSource)GetValue(SourceProperty); }
			set { SetValue(SourceProperty, value); }
		}
		#endregion

	}

}
