namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {
	using QuaneniaSoftware.Windows.Controls.PropertyGrid.Automation.Peers;
	using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;
	using QuaneniaSoftware.Windows.Controls.PropertyGrid.Themes;
	using System;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using System.Windows.Automation.Peers;
	using System.Windows.Controls;
	using System.Windows.Data;
	using System.Windows.Interop;
	using System.Windows.Threading;
	using System.ComponentModel;

	/// <summary>
	/// Represents a TreeView with multiple columns.
	/// </summary>
	[SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable", Justification = "The contained disposable object is disposed on unload.")]
	[StyleTypedProperty(Property = "SplitterStyle", StyleTargetType = typeof(TreeListViewSplitter))]
	[DesignTimeVisible(false)]
	public class TreeListView : TreeView {
		// Fields
		private Binding columnsBinding;
		private Binding indentationIncrementBinding;
		private Binding splitterStyleBinding;
		// license validation
		private QuaneniaSoftware.Products.QuaneniaLicenseToken licenseToken;
		private bool hasBeenLoaded;
		// dependency properties
		/// <summary>Identifies the <see cref="Columns"/> dependency property.</summary>
		public static readonly DependencyProperty ColumnsProperty = DependencyProperty.Register(nameof(Columns), typeof(TreeListViewColumnCollection), typeof(TreeListView), new FrameworkPropertyMetadata(null, FrameworkPropertyMetadataOptions.AffectsMeasure, new PropertyChangedCallback(OnColumnsPropertyValueChanged), new CoerceValueCallback(CoerceColumnsPropertyValue)));

		/// <summary>Identifies the <see cref="IndentationIncrement"/> dependency property.</summary>
		public static readonly DependencyProperty IndentationIncrementProperty = DependencyProperty.Register("IndentationIncrement", typeof(double), typeof(TreeListView), new FrameworkPropertyMetadata((double)0f));

		/// <summary>Identifies the <see cref="IsHeaderVisible"/> dependency property.</summary>
		public static readonly DependencyProperty IsHeaderVisibleProperty = DependencyProperty.Register(nameof(IsHeaderVisible), typeof(bool), typeof(TreeListView), new FrameworkPropertyMetadata(true));

		/// <summary>Identifies the <see cref="SplitterStyle"/> dependency property.</summary>
		public static readonly DependencyProperty SplitterStyleProperty = DependencyProperty.Register(nameof(SplitterStyle), typeof(Style), typeof(TreeListView), new FrameworkPropertyMetadata(null));

		/// <summary>
		/// Coerces the value of the <see cref="Columns"/> property so that it is never <c>null</c>.
		/// </summary>
		/// <param name="dependencyObject">The object whose property is coerced.</param>
		/// <param name="baseValue">The value to coerce.</param>
		/// <returns>The coerced value.</returns>
		private static object CoerceColumnsPropertyValue(DependencyObject dependencyObject, object baseValue) {
			if ((baseValue == null) && (dependencyObject is TreeListView))
				return new TreeListViewColumnCollection();

			return baseValue;
		}
		
		/// <summary>
		/// Occurs when the items in the columns collection property raise a PropertyChanged event.
		/// </summary>
		/// <param name="sender">The event source.</param>
		/// <param name="e">The event data.</param>
		private void OnColumnsItemPropertyChanged(object sender, PropertyChangedEventArgs e) {
			TreeListViewColumnCollection columns = this.Columns;
			if (columns == null) return;

			// check if sorting has been modified
			TreeListViewColumn column = sender as TreeListViewColumn;
			if ((column != null) && column.IsSortIndexPropertyName(e.PropertyName)) {
				columns.UpdateSortOptions();

				this.InvalidateVisual();

				// check if layout has been modified
			} else if (TreeListViewColumn.IsLayoutPropertyName(e.PropertyName)) {
				this.InvalidateVisual();
			}
		}

		private static void OnColumnsPropertyValueChanged(DependencyObject dependencyObject, System.Windows.DependencyPropertyChangedEventArgs e) {
			if (dependencyObject is TreeListView view) {
				if (e.OldValue is TreeListViewColumnCollection to)
					to.ItemPropertyChanged -= new PropertyChangedEventHandler(view.OnColumnsItemPropertyChanged);
				if (e.NewValue is TreeListViewColumnCollection obj)
					obj.ItemPropertyChanged += new PropertyChangedEventHandler(view.OnColumnsItemPropertyChanged);
			}
		}

		/// <summary>
		/// Occurs when the TreeListView is loaded.
		/// </summary>
		/// <param name="sender">The event source.</param>
		/// <param name="e">The event data.</param>
		private void OnLoaded(object sender, System.Windows.RoutedEventArgs e) {
			this.licenseToken = new QuaneniaSoftware.Products.PropertyGrid.PropertyGridLicenseToken(this);
			this.hasBeenLoaded = true;
		}

		/// <summary>
		/// Occurs when the TreeListView is unloaded.
		/// </summary>
		/// <param name="sender">The event source.</param>
		/// <param name="e">The event data.</param>
		private void OnUnloaded(object sender, System.Windows.RoutedEventArgs e) {
			this.hasBeenLoaded = false;

			if (this.licenseToken != null) {
				this.licenseToken.Dispose();
				this.licenseToken = null;
			}
		}


		/// <summary>Undoes the effects of preparing the specified element to display the specified item.</summary>
		/// <param name="element">The element that was used to display the specified item.</param>
		/// <param name="item">The item that was displayed.</param>
		protected override void ClearContainerForItemOverride(DependencyObject element, object item) {
			if (element is TreeListViewItem container) {
				container.ClearValue(TreeListViewItem.ColumnsProperty);
				container.ClearValue(TreeListViewItem.IndentationIncrementProperty);
				container.ClearValue(TreeListViewItem.SplitterStyleProperty);
			}

			base.ClearContainerForItemOverride(element, item);
		}

		/// <summary>
		/// Gets or sets the columns.
		/// </summary>
		/// <value>A <see cref="TreeListViewColumnCollection"/> containing the columns.</value>
		[SuppressMessage("Microsoft.Usage", "CA2227:CollectionPropertiesShouldBeReadOnly")]
		public TreeListViewColumnCollection Columns { get => (TreeListViewColumnCollection)this.GetValue(TreeListView.ColumnsProperty); set => this.SetValue(TreeListView.ColumnsProperty, value); }

		/// <summary>Returns a new <see cref="TreeListViewItem"/>.</summary>
		/// <returns>A <see cref="TreeListViewItem"/>.</returns>
		protected override DependencyObject GetContainerForItemOverride() => new TreeListViewItem();

		/// <summary>
		/// Gets or sets the indentation increment for child items.
		/// </summary>
		/// <value>The indentation increment for child items.</value>
		public double IndentationIncrement { get => (double)this.GetValue(TreeListView.IndentationIncrementProperty); set => this.SetValue(TreeListView.IndentationIncrementProperty, value); }

		/// <summary>
		/// Gets or sets a value indicating whether the header is visible.
		/// </summary>
		/// <value>
		/// <c>true</c> if the header is visible; otherwise, <c>false</c>.
		/// </value>
		public bool IsHeaderVisible { get => (bool)this.GetValue(TreeListView.IsHeaderVisibleProperty); set => this.SetValue(TreeListView.IsHeaderVisibleProperty, value); }

		/// <summary>
		/// Returns a value indicating if the specified item is its own container.
		/// </summary>
		protected override bool IsItemItsOwnContainerOverride(object item) => item is TreeListViewItem;

		/// <summary>
		/// Returns an automation peer for this control.
		/// </summary>
		/// <returns>An automation peer for this control.</returns>
		protected override AutomationPeer OnCreateAutomationPeer() => new TreeListViewAutomationPeer(this);

		/// <summary>
		/// Raises the <see cref="TreeView.SelectedItemChanged"/> routed event.
		/// </summary>
		/// <param name="e">The event data.</param>
		[SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "PropertyGrid")]
		[SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "Quanenia")]
		protected override void OnSelectedItemChanged(RoutedPropertyChangedEventArgs<object> e) {
			if (e == null) throw new ArgumentNullException(nameof(e));

			// verify control is loaded
			if ((this.IsLoaded) && (e.NewValue != null)) {
				// load control
				if (!this.hasBeenLoaded)
					this.OnLoaded(null, null);

				// notify when the product is not licensed
				if ((this.licenseToken != null) && (!this.licenseToken.IsValid) && (!this.licenseToken.IsUnlicensedProduct)) {
					Dispatcher dispatcher = this.Dispatcher;
					if (licensingMessageDelegate == null)
						licensingMessageDelegate = new DispatcherOperationCallback(OnLicensingMessageProvided);

					dispatcher.BeginInvoke(DispatcherPriority.Send, licensingMessageDelegate, null);
				}
			}

			base.OnSelectedItemChanged(e);
		}

		// cache the licensing message delegate so it is created only once
		private static DispatcherOperationCallback licensingMessageDelegate = null;


		/// <summary>Prepares the specified element to display the specified item.</summary>
		/// <param name="element">The element that's used to display the specified item.</param>
		/// <param name="item">The item to display.</param>
		[SuppressMessage("Microsoft.Portability", "CA1903:UseOnlyApiFromTargetedFramework", MessageId = "System.Windows.Controls.TreeView.#PrepareContainerForItemOverride(System.Windows.DependencyObject,System.Object)")]
		protected override void PrepareContainerForItemOverride(DependencyObject element, object item) {
			if (element is TreeListViewItem container) {
				if (this.columnsBinding == null)
					this.columnsBinding = new Binding(nameof(TreeListView.Columns)) { Source = this };
				container.SetBinding(TreeListViewItem.ColumnsProperty, this.columnsBinding);

				if (this.indentationIncrementBinding == null)
					this.indentationIncrementBinding = new Binding(nameof(TreeListView.IndentationIncrement)) { Source = this };
				container.SetBinding(TreeListViewItem.IndentationIncrementProperty, this.indentationIncrementBinding);

				if (this.splitterStyleBinding == null)
					this.splitterStyleBinding = new Binding(nameof(TreeListView.SplitterStyle)) { Source = this };
				container.SetBinding(TreeListViewItem.SplitterStyleProperty, this.splitterStyleBinding);
			}

			base.PrepareContainerForItemOverride(element, item);
		}

		/// <summary>
		/// Static constructor.
		/// </summary>
		[SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
		static TreeListView() {
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(TreeListView), new FrameworkPropertyMetadata(typeof(TreeListView)));
		}

		/// <summary>
		/// Shows the window containing product information.
		/// </summary>
		public void ShowAboutWindow() {
			if (this.licenseToken != null)
				this.licenseToken.ShowAboutWindow();			
		}

		/// <summary>
		/// Gets or sets the style for <see cref="TreeListViewSplitter"/> controls within items.
		/// </summary>
		/// <value>The style for <see cref="TreeListViewSplitter"/> controls within items.</value>
		public Style SplitterStyle { get => (Style)this.GetValue(TreeListView.SplitterStyleProperty); set => this.SetValue(TreeListView.SplitterStyleProperty, value); }
	
		/// <summary>
		/// Creates a new TreeListView.
		/// </summary>
		public TreeListView() : base() {
			this.AddHandler(TreeListView.LoadedEvent, new RoutedEventHandler(this.OnLoaded));
			this.AddHandler(TreeListView.UnloadedEvent, new RoutedEventHandler(this.OnUnloaded));

			// Prime the coercion so that Columns holds a collection before columns are added to it
			this.CoerceValue(TreeListView.ColumnsProperty);

			// Register a themed resource dictionary registrar for XBAPs
			if (BrowserInteropHelper.IsBrowserHosted) {
				var themedGenerics = new PropertyGridAssemblyThemedResourceDictionaryRegistrar();
				themedGenerics.Register();
			}
		}

		private static object OnLicensingMessageProvided(object arg) {
			// construct message
			var message = License.LicensingStrings.UnlicensedMessage1;
			if (BrowserInteropHelper.IsBrowserHosted)
				message += Environment.NewLine + Environment.NewLine + License.LicensingStrings.UnlicensedMessage2;
			
			// show message box
			MessageBox.Show(message, License.LicensingStrings.LicenseVersionNoun, MessageBoxButton.OK, MessageBoxImage.Information);
			return null;
		}
	}
}
