namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	using System.Windows;
	using System.Windows.Controls;
	using System.ComponentModel;
	using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

	/// <devdoc>
	/// Represents an abstract property grid item.
	/// </devdoc>
	[DesignTimeVisible(false)]
	public abstract class PropertyGridItem : FrameworkElement, IDataAccessor, QuaneniaSoftware.Windows.ILogicalParent, INotifyPropertyChanged {

		/// <devdoc>
        /// Identifies the <see cref="Description"/> dependency property.
        /// </devdoc>
		public static readonly DependencyProperty DescriptionProperty;
		/// <devdoc>
		/// Identifies the <see cref="DisplayName"/> dependency property.
		/// </devdoc>
		public static readonly DependencyProperty DisplayNameProperty;
		/// <devdoc>
		/// Identifies the <see cref="SortImportance"/> dependency property.
		/// </devdoc>
		public static readonly DependencyProperty SortImportanceProperty;

		/// <devdoc>
		/// Adds the specified object as a logical child.
		/// </devdoc>
		/// <param name="child">The child to add.</param>
		void QuaneniaSoftware.Windows.ILogicalParent.AddLogicalChild(object child) {
			this.AddLogicalChild(child);
		}

		/// <devdoc>
		/// Removes the specified object as a logical child.
		/// </devdoc>
		/// <param name="child">The child to remove.</param>
		void QuaneniaSoftware.Windows.ILogicalParent.RemoveLogicalChild(object child) {
			this.RemoveLogicalChild(child);
		}

		/// <devdoc>
		/// Occurs when a property value changes.
		/// </devdoc>
		public event PropertyChangedEventHandler PropertyChanged;

		/// <devdoc>
		/// Gets or sets the description of this property grid item.
		/// </devdoc>
		public string Description {
			get { return (string)this.GetValue(PropertyGridItem.DescriptionProperty); }
			set { this.SetValue(PropertyGridItem.DescriptionProperty, value ); }
		}
		
		/// <devdoc>
		/// Gets or sets the name of this property grid item intended to be displayed to the user.
		/// </devdoc>
		public string DisplayName {
			get { return (string)this.GetValue(PropertyGridItem.DisplayNameProperty); }
			set { this.SetValue(PropertyGridItem.DisplayNameProperty, value ); }
		}
		
		/// <devdoc>
		/// Invokes the <see cref="PropertyChanged"/> event.
		/// </devdoc>
		/// <param name="propertyName">The name of the property whose value changed.</param>
		protected void OnPropertyChanged(string propertyName) {
			this.OnPropertyChanged(new PropertyChangedEventArgs(propertyName));
		}

		/// <devdoc>
		/// Raises the <see cref="PropertyChanged"/> event.
		/// </devdoc>
		/// <param name="e">The event arguments.</param>
		protected virtual void OnPropertyChanged(PropertyChangedEventArgs e) {
			// Invoke the event
			PropertyChangedEventHandler eventToInvoke = this.PropertyChanged;
			if (eventToInvoke != null) eventToInvoke(this, e);
		}

		/// <devdoc>
		/// Gets or sets the current sort importance of this property grid item.
		/// </devdoc>
		/// <remarks>
		/// The default value is <c>PropertyGridSortImportance.Properties</c>.
		/// </remarks>
		public PropertyGridSortImportance SortImportance {
			get { return (PropertyGridSortImportance)this.GetValue(PropertyGridItem.SortImportanceProperty); }
			set { this.SetValue(PropertyGridItem.SortImportanceProperty, value ); }
		}
		
		/// <devdoc>
		/// Initializes a new instance of the <see cref="PropertyGridItem"/> class.
		/// </devdoc>
		protected PropertyGridItem() {
		}

		/// <devdoc>
		/// Initializes the <see cref="PropertyGridItem"/> class.
		/// </devdoc>
		static PropertyGridItem() {
			// Dependency Properties
			DescriptionProperty = DependencyProperty.Register("Description", typeof(string), typeof(PropertyGridItem), new FrameworkPropertyMetadata(null));
			DisplayNameProperty = DependencyProperty.Register("DisplayName", typeof(string), typeof(PropertyGridItem), new FrameworkPropertyMetadata(null));
			SortImportanceProperty = DependencyProperty.Register("SortImportance", typeof(PropertyGridSortImportance), typeof(PropertyGridItem), new FrameworkPropertyMetadata(PropertyGridSortImportance.Properties));
		}
	}
}
