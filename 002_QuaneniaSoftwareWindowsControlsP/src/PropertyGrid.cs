namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {
    using System.Windows.Controls;
    using QuaneniaSoftware.Windows;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics.CodeAnalysis;
    using System.Windows;
    using System.Windows.Data;
    using System.Windows.Input;
    using System.Windows.Threading;
    using QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors;
    using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;
    using QuaneniaSoftware.Windows.Media.Animation;
    using SR = QuaneniaSoftware.Products.PropertyGrid.SR;
    using SRName = QuaneniaSoftware.Products.PropertyGrid.SRName;
    using System.Windows.Markup;
    using System.Collections.Specialized;

    /// <summary>
    /// Represents a control for viewing and editing the properties of objects.
    /// </summary>
    [SuppressMessage("Microsoft.Design", "CA1001:TypesThatOwnDisposableFieldsShouldBeDisposable")]
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    [ContentProperty("Properties")]
    [StyleTypedProperty(Property = "NameCellContainerStyle", StyleTargetType = typeof(QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.TreeListViewCell))]
    [StyleTypedProperty(Property = "ItemContainerStyle", StyleTargetType = typeof(QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.PropertyGridDataAccessorItem))]
    [StyleTypedProperty(Property = "ValueCellContainerStyle", StyleTargetType = typeof(QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.TreeListViewCell))]
    public class PropertyGrid : TreeListView, ILogicalParent {
        private QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors.CategoryEditorCollection                 categoryEditors;
        private QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.DisposableListCollectionView  collectionView;
        [SuppressMessage("Microsoft.Security", "CA2104:DoNotDeclareReadOnlyMutableReferenceTypes")]
        public static readonly IEnumerable<Attribute>                                           DefaultBrowsableAttributes = new Attribute[] { BrowsableAttribute.Yes };
        public static readonly string                                                           DefaultMiscCategoryTitle = "Misc";
        public static readonly Duration                                                         DefaultSummaryTransitionDuration = new Duration(TimeSpan.FromMilliseconds(500));
        private bool                                                    isLoaded;
        private bool                                                    isUpdateRequired;
        private PropertyDataAccessorCollection                          properties;
        private QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditorCollection                 propertyEditors;
        private SortDescriptionCollection                               sortDescriptions;
        private bool                                                    suppressUpdate;
        private int                                                     filterRefreshCount;
        private long                                                    updateTimestamp;
        private int                                                     updateCount;

        private static SortDescription                                  categorySortDescription = new SortDescription(SR.GetString(SRName.UIPropertyGridCategoryNoTranslate), ListSortDirection.Ascending);
        private static SortDescription                                  nameSortDescription = new SortDescription(SR.GetString(SRName.UIPropertyGridNameNoTranslate), ListSortDirection.Ascending);

        /// <summary>
        /// Identifies the <see cref="ItemContextMenuOpening"/> routed event.
        /// </summary>
        public static readonly RoutedEvent ItemContextMenuOpeningEvent = EventManager.RegisterRoutedEvent("ItemContextMenuOpening", RoutingStrategy.Bubble, typeof(EventHandler<ContextMenuItemRoutedEventArgs>), typeof(PropertyGrid));

        /// <summary>
        /// Identifies the <see cref="PropertyChanged"/> routed event.
        /// </summary>
        public static readonly RoutedEvent PropertyChangedEvent = EventManager.RegisterRoutedEvent("PropertyChanged", RoutingStrategy.Bubble, typeof(EventHandler<PropertyDataAccessorChangedRoutedEventArgs>), typeof(PropertyGrid));

        /// <summary>
        /// Identifies the <see cref="PropertyChanging"/> routed event.
        /// </summary>
        public static readonly RoutedEvent PropertyChangingEvent = EventManager.RegisterRoutedEvent("PropertyChanging", RoutingStrategy.Bubble, typeof(EventHandler<PropertyDataAccessorChangingRoutedEventArgs>), typeof(PropertyGrid));

        /// <summary>
        /// Identifies the <see cref="PropertyChildAdded"/> routed event.
        /// </summary>
        public static readonly RoutedEvent PropertyChildAddedEvent = EventManager.RegisterRoutedEvent("PropertyChildAdded", RoutingStrategy.Bubble, typeof(EventHandler<PropertyDataAccessorChildAddedRoutedEventArgs>), typeof(PropertyGrid));

        /// <summary>
        /// Identifies the <see cref="PropertyChildAdding"/> routed event.
        /// </summary>
        public static readonly RoutedEvent PropertyChildAddingEvent = EventManager.RegisterRoutedEvent("PropertyChildAdding", RoutingStrategy.Bubble, typeof(EventHandler<PropertyDataAccessorChildAddingRoutedEventArgs>), typeof(PropertyGrid));

        /// <summary>
        /// Identifies the <see cref="PropertyChildRemoved"/> routed event.
        /// </summary>
        public static readonly RoutedEvent PropertyChildRemovedEvent = EventManager.RegisterRoutedEvent("PropertyChildRemoved", RoutingStrategy.Bubble, typeof(EventHandler<PropertyDataAccessorChildRemovedRoutedEventArgs>), typeof(PropertyGrid));

        /// <summary>
        /// Identifies the <see cref="PropertyChildRemoving"/> routed event.
        /// </summary>
        public static readonly RoutedEvent PropertyChildRemovingEvent = EventManager.RegisterRoutedEvent("PropertyChildRemoving", RoutingStrategy.Bubble, typeof(EventHandler<PropertyDataAccessorChildRemovingRoutedEventArgs>), typeof(PropertyGrid));

        /// <summary>
        /// Identifies the <see cref="SelectedObjectsChanged"/> routed event.
        /// </summary>
        public static readonly RoutedEvent SelectedObjectsChangedEvent = EventManager.RegisterRoutedEvent("SelectedObjectsChanged", RoutingStrategy.Bubble, typeof(EventHandler<IEnumerablePropertyChangedRoutedEventArgs>), typeof(PropertyGrid));


        /// <summary>
        /// Identifies the AreAttachedPropertiesBrowsable dependency property.
        /// </summary>
        public static readonly DependencyProperty AreAttachedPropertiesBrowsableProperty = DependencyProperty.RegisterAttached(
            "AreAttachedPropertiesBrowsable",
            typeof(bool),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                true, 
                OnAreAttachedPropertiesBrowsablePropertyChanged)
            );

        /// <summary>
        /// Identifies the AreCategoriesAutoExpanded dependency property.
        /// </summary>
        public static readonly DependencyProperty AreCategoriesAutoExpandedProperty = DependencyProperty.RegisterAttached(
            "AreCategoriesAutoExpanded",
            typeof(bool),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                true, 
                FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// Identifies the AreDefaultColumnsResizable dependency property.
        /// </summary>
        public static readonly DependencyProperty AreDefaultColumnsResizableProperty = DependencyProperty.Register(
            "AreDefaultColumnsResizable",
            typeof(bool),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(true)
            );

        /// <summary>
        /// Identifies the AreDefaultSortDescriptionsEnabled dependency property.
        /// </summary>
        public static readonly DependencyProperty AreDefaultSortDescriptionsEnabledProperty = DependencyProperty.Register(
            "AreDefaultSortDescriptionsEnabled",
            typeof(bool),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                true, 
                OnAreDefaultSortDescriptionsEnabledPropertyChanged)
            );

        /// <summary>
        /// Identifies the AreEmptyAccessorsFiltered dependency property.
        /// </summary>
        public static readonly DependencyProperty AreEmptyAccessorsFilteredProperty = DependencyProperty.RegisterAttached(
            "AreEmptyAccessorsFiltered",
            typeof(bool),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                true, 
                FrameworkPropertyMetadataOptions.Inherits,
                OnAreEmptyAccessorsFilteredPropertyChanged)
            );

        /// <summary>
        /// Identifies the AreInheritedPropertiesBrowsable dependency property.
        /// </summary>
        public static readonly DependencyProperty AreInheritedPropertiesBrowsableProperty = DependencyProperty.RegisterAttached(
            "AreInheritedPropertiesBrowsable",
            typeof(bool),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                true, 
                OnAreInheritedPropertiesBrowsablePropertyChanged)
            );

        /// <summary>
        /// Identifies the AreNestedCategoriesSupported dependency property.
        /// </summary>
        public static readonly DependencyProperty AreNestedCategoriesSupportedProperty = DependencyProperty.Register(
            "AreNestedCategoriesSupported",
            typeof(bool),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                false, 
                OnAreNestedCategoriesSupportedPropertyChanged)
            );

        /// <summary>
        /// Identifies the BrowsableAttributes dependency property.
        /// </summary>
        public static readonly DependencyProperty BrowsableAttributesProperty = DependencyProperty.RegisterAttached(
            "BrowsableAttributes",
            typeof(IEnumerable<Attribute>),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                DefaultBrowsableAttributes, 
                OnBrowsableAttributesPropertyChanged)
            );

        /// <summary>
        /// Identifies the CollectionDisplayMode dependency property.
        /// </summary>
        public static readonly DependencyProperty CollectionDisplayModeProperty = DependencyProperty.RegisterAttached(
            "CollectionDisplayMode",
            typeof(PropertyGridCollectionDisplayMode),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                PropertyGridCollectionDisplayMode.Default, 
                FrameworkPropertyMetadataOptions.Inherits, 
                OnCollectionDisplayModePropertyChanged)
            );

        /// <summary>
        /// Identifies the DataFactory dependency property.
        /// </summary>
        public static readonly DependencyProperty DataFactoryProperty = DependencyProperty.RegisterAttached(
            "DataFactory",
            typeof(QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.IDataFactory),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                null,
                OnDataFactoryPropertyChanged,
                OnCoerceDataFactoryProperty)
            );

        /// <summary>
        /// Identifies the DataFilter dependency property.
        /// </summary>
        public static readonly DependencyProperty DataFilterProperty = DependencyProperty.RegisterAttached(
            "DataFilter",
            typeof(QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.IDataFilter),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                null, 
                FrameworkPropertyMetadataOptions.Inherits, 
                OnDataFilterPropertyChanged)
            );

        /// <summary>
        /// Identifies the EmptyTemplate dependency property.
        /// </summary>
        public static readonly DependencyProperty EmptyTemplateProperty = DependencyProperty.Register(
            "EmptyTemplate",
            typeof(DataTemplate),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                (PropertyChangedCallback)null)
            );

        /// <summary>
        /// Identifies the EmptyTemplateSelector dependency property.
        /// </summary>
        public static readonly DependencyProperty EmptyTemplateSelectorProperty = DependencyProperty.Register(
            "EmptyTemplateSelector",
            typeof(DataTemplateSelector),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                (PropertyChangedCallback)null));

        /// <summary>
        /// Identifies the IsAsynchronous dependency property.
        /// </summary>
        public static readonly DependencyProperty IsAsynchronousProperty = DependencyProperty.RegisterAttached(
            "IsAsynchronous",
            typeof(bool),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                true, 
                FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// Identifies the IsCategorized dependency property.
        /// </summary>
        public static readonly DependencyProperty IsCategorizedProperty = DependencyProperty.Register(
            "IsCategorized",
            typeof(bool),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                true, 
                FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, 
                OnIsCategorizedPropertyChanged)
            );

        /// <summary>
        /// Identifies the IsItemDefaultContextMenuEnabled dependency property.
        /// </summary>
        public static readonly DependencyProperty IsItemDefaultContextMenuEnabledProperty = DependencyProperty.RegisterAttached(
            "IsItemDefaultContextMenuEnabled",
            typeof(bool),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                true, 
                FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// Identifies the IsItemsSourceAutoUpdated dependency property.
        /// </summary>
        public static readonly DependencyProperty IsItemsSourceAutoUpdatedProperty = DependencyProperty.Register(
            "IsItemsSourceAutoUpdated",
            typeof(bool),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(true)
            );

        /// <summary>
        /// Identifies the IsReadOnly dependency property.
        /// </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.RegisterAttached(
            "IsReadOnly",
            typeof(bool),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                false, 
                FrameworkPropertyMetadataOptions.Inherits)
            );

        /// <summary>
        /// Identifies the IsSummaryResizable dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSummaryResizableProperty = DependencyProperty.Register(
            "IsSummaryResizable",
            typeof(bool),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(true)
            );

        /// <summary>
        /// Identifies the IsSummaryVisible dependency property.
        /// </summary>
        public static readonly DependencyProperty IsSummaryVisibleProperty = DependencyProperty.Register(
            "IsSummaryVisible",
            typeof(bool),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(true)
            );

        /// <summary>
        /// Identifies the MiscCategoryTitle dependency property.
        /// </summary>
        public static readonly DependencyProperty MiscCategoryTitleProperty = DependencyProperty.Register(
            "MiscCategoryTitle",
            typeof(string),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                DefaultMiscCategoryTitle, 
                OnMiscCategoryTitlePropertyChanged)
            );

        /// <summary>
        /// Identifies the ModifiedPropertyDisplayMode dependency property.
        /// </summary>
        public static readonly DependencyProperty ModifiedPropertyDisplayModeProperty = DependencyProperty.Register(
            "ModifiedPropertyDisplayMode",
            typeof(ModifiedPropertyDisplayMode),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                ModifiedPropertyDisplayMode.BoldValue)
            );

        /// <summary>
        /// Identifies the NameCellContainerStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty NameCellContainerStyleProperty = DependencyProperty.Register(
            "NameCellContainerStyle",
            typeof(Style),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                (PropertyChangedCallback)null)
            );

        /// <summary>
        /// Identifies the NameTemplateSelector dependency property.
        /// </summary>
        public static readonly DependencyProperty NameTemplateSelectorProperty = DependencyProperty.Register(
            "NameTemplateSelector",
            typeof(DataTemplateSelector),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                null, 
                (PropertyChangedCallback)null,
                OnCoerceNameTemplateSelectorProperty)
            );

        /// <summary>
        /// Identifies the PropertyExpandability dependency property.
        /// </summary>
        public static readonly DependencyProperty PropertyExpandabilityProperty = DependencyProperty.RegisterAttached(
            "PropertyExpandability",
            typeof(PropertyGridPropertyExpandability),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                PropertyGridPropertyExpandability.Default, 
                OnPropertyExpandabilityPropertyChanged)
            );

        /// <summary>
        /// Identifies the SelectedObject dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedObjectProperty = DependencyProperty.Register(
            "SelectedObject",
            typeof(Object),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                null,
                OnSelectedObjectPropertyChanged)
            );

        /// <summary>
        /// Identifies the SelectedObjects dependency property.
        /// </summary>
        public static readonly DependencyProperty SelectedObjectsProperty = DependencyProperty.Register(
            "SelectedObjects",
            typeof(IEnumerable),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                null, 
                OnSelectedObjectsPropertyChanged)
            );

        /// <summary>
        /// Identifies the SortComparer dependency property.
        /// </summary>
        public static readonly DependencyProperty SortComparerProperty = DependencyProperty.RegisterAttached(
            "SortComparer",
            typeof(IComparer),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                null, 
                FrameworkPropertyMetadataOptions.Inherits, 
                OnSortComparerPropertyChanged)
            );

        /// <summary>
        /// Identifies the SummaryCanAutoSize dependency property.
        /// </summary>
        public static readonly DependencyProperty SummaryCanAutoSizeProperty = DependencyProperty.Register(
            "SummaryCanAutoSize",
            typeof(bool),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                false)
            );

        /// <summary>
        /// Identifies the SummaryHeight dependency property.
        /// </summary>
        public static readonly DependencyProperty SummaryHeightProperty = DependencyProperty.Register(
            "SummaryHeight",
            typeof(double),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                (double)75)
            );

        /// <summary>
        /// Identifies the SummaryTemplate dependency property.
        /// </summary>
        public static readonly DependencyProperty SummaryTemplateProperty = DependencyProperty.Register(
            "SummaryTemplate",
            typeof(DataTemplate),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                (PropertyChangedCallback)null)
            );

        /// <summary>
        /// Identifies the SummaryTemplateSelector dependency property.
        /// </summary>
        public static readonly DependencyProperty SummaryTemplateSelectorProperty = DependencyProperty.Register(
            "SummaryTemplateSelector",
            typeof(DataTemplateSelector),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                (PropertyChangedCallback)null));

        /// <summary>
        /// Identifies the SummaryTransitionDuration dependency property.
        /// </summary>
        public static readonly DependencyProperty SummaryTransitionDurationProperty = DependencyProperty.Register(
            "SummaryTransitionDuration",
            typeof(Duration),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                (object)DefaultSummaryTransitionDuration)
            );

        /// <summary>
        /// Identifies the SummaryTransitionSelector dependency property.
        /// </summary>
        public static readonly DependencyProperty SummaryTransitionSelectorProperty = DependencyProperty.Register(
            "SummaryTransitionSelector",
            typeof(TransitionSelector),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                (PropertyChangedCallback)null));

        /// <summary>
        /// Identifies the ValueCellContainerStyle dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueCellContainerStyleProperty = DependencyProperty.Register(
            "ValueCellContainerStyle",
            typeof(Style),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                (PropertyChangedCallback)null)
            );

        /// <summary>
        /// Identifies the ValueTemplateSelector dependency property.
        /// </summary>
        public static readonly DependencyProperty ValueTemplateSelectorProperty = DependencyProperty.Register(
            "ValueTemplateSelector",
            typeof(DataTemplateSelector),
            typeof(PropertyGrid),
            new FrameworkPropertyMetadata(
                null, 
                (PropertyChangedCallback)null,
                OnCoerceValueTemplateSelectorProperty)
            );

        private static RoutedCommand addPropertyChildCommand = new RoutedCommand("AddPropertyChild", typeof(PropertyGrid));
        private static RoutedCommand removePropertyChildCommand = new RoutedCommand("RemovePropertyChild", typeof(PropertyGrid));
        private static RoutedUICommand resetPropertyValueCommand = new RoutedUICommand(SR.GetString(SRName.UIPropertyGridContextMenuResetPropertyValueText), "ResetPropertyValue", typeof(PropertyGrid));
        private static RoutedCommand showPropertyDialogCommand = new RoutedCommand("ShowPropertyDialog", typeof(PropertyGrid));
        private static RoutedUICommand toggleSummaryVisibilityCommand = new RoutedUICommand(SR.GetString(SRName.UIPropertyGridContextMenuToggleSummaryVisibilityText), "ToggleSummaryVisibility", typeof(PropertyGrid));
        private static TypeConverter collectionConverter;

        /// <summary>
        /// Represents the command used to add a child to an <see cref="IPropertyDataAccessor"/>.
        /// </summary>
        public static RoutedCommand AddPropertyChildCommand {
            get { return addPropertyChildCommand; }
        }

        /// <summary>
        /// Represents the command used to remove a child from an <see cref="IPropertyDataAccessor"/>.
        /// </summary>
        public static RoutedCommand RemovePropertyChildCommand {
            get { return removePropertyChildCommand; }
        }

        /// <summary>
        /// Represents the command used to reset the <see cref="IPropertyDataAccessor"/> value.
        /// </summary>
        public static RoutedUICommand ResetPropertyValueCommand {
            get { return resetPropertyValueCommand; }
        }

        /// <summary>
        /// Represents the command used to reset the <see cref="IPropertyDataAccessor"/> value.
        /// </summary>
        [Obsolete("This command is obsolete, use ResetPropertyValueCommand instead.")]
        public static RoutedUICommand ResetPropertyValue {
            get { return resetPropertyValueCommand; }
        }

        /// <summary>
        /// Represents the command used to show a dialog for the IPropertyDataAccessor.
        /// </summary>
        public static RoutedCommand ShowPropertyDialogCommand {
            get { return showPropertyDialogCommand; }
        }

        /// <summary>
        /// Represents the command used to toggle the summary visibility.
        /// </summary>
        public static RoutedUICommand ToggleSummaryVisibilityCommand {
            get { return toggleSummaryVisibilityCommand; }
        }

        /// <summary>
        /// Represents the command used to toggle the summary visibility.
        /// </summary>
        [Obsolete("This command is obsolete, use ToggleSummaryVisibilityCommand instead.")]
        public static RoutedUICommand ToggleSummaryVisibility {
            get { return toggleSummaryVisibilityCommand; }
        }

        /// <summary>
        /// Occurs when a PropertyGrid item should display a context menu.
        /// </summary>
        [Description("Occurs when a PropertyGrid item should display a context menu.")]
        public event EventHandler<ContextMenuItemRoutedEventArgs> ItemContextMenuOpening {
            add { AddHandler(ItemContextMenuOpeningEvent, value); }
            remove { RemoveHandler(ItemContextMenuOpeningEvent, value); }
        }

        /// <summary>
        /// Occurs when an associated <see cref="IPropertyDataAccessor"/> is changed.
        /// </summary>
        [Description("Occurs when an associated IPropertyDataAccessor is changed.")]
        public event EventHandler<PropertyDataAccessorChangedRoutedEventArgs> PropertyChanged {
            add { AddHandler(PropertyChangedEvent, value); }
            remove { RemoveHandler(PropertyChangedEvent, value); }
        }

        /// <summary>
        /// Occurs when an associated <see cref="IPropertyDataAccessor"/> is changing.
        /// </summary>
        [Description("Occurs when an associated IPropertyDataAccessor is changing.")]
        public event EventHandler<PropertyDataAccessorChangingRoutedEventArgs> PropertyChanging {
            add { AddHandler(PropertyChangingEvent, value); }
            remove { RemoveHandler(PropertyChangingEvent, value); }
        }

        /// <summary>
        /// Occurs when a child was added to an associated <see cref="IPropertyDataAccessor"/>.
        /// </summary>
        [Description("Occurs when a child was added to an associated IPropertyDataAccessor.")]
        public event EventHandler<PropertyDataAccessorChildAddedRoutedEventArgs> PropertyChildAdded {
            add { AddHandler(PropertyChildAddedEvent, value); }
            remove { RemoveHandler(PropertyChildAddedEvent, value); }
        }

        /// <summary>
        /// Occurs when a child is being added to an associated <see cref="IPropertyDataAccessor"/>.
        /// </summary>
        [Description("Occurs when a child is being added to an associated IPropertyDataAccessor.")]
        public event EventHandler<PropertyDataAccessorChildAddingRoutedEventArgs> PropertyChildAdding {
            add { AddHandler(PropertyChildAddingEvent, value); }
            remove { RemoveHandler(PropertyChildAddingEvent, value); }
        }

        /// <summary>
        /// Occurs when a child was removed from an associated <see cref="IPropertyDataAccessor"/>.
        /// </summary>
        [Description("Occurs when a child was removed from an associated IPropertyDataAccessor.")]
        public event EventHandler<PropertyDataAccessorChildRemovedRoutedEventArgs> PropertyChildRemoved {
            add { AddHandler(PropertyChildRemovedEvent, value); }
            remove { RemoveHandler(PropertyChildRemovedEvent, value); }
        }

        /// <summary>
        /// Occurs when a child is being removed from an associated <see cref="IPropertyDataAccessor"/>.
        /// </summary>
        [Description("Occurs when a child is being removed from an associated IPropertyDataAccessor.")]
        public event EventHandler<PropertyDataAccessorChildRemovingRoutedEventArgs> PropertyChildRemoving {
            add { AddHandler(PropertyChildRemovingEvent, value); }
            remove { RemoveHandler(PropertyChildRemovingEvent, value); }
        }

        /// <summary>
        /// Occurs when the <see cref="SelectedObjects"/> property is changed.
        /// </summary>
        [Description("Occurs when the SelectedObjects property is changed.")]
        public event EventHandler<IEnumerablePropertyChangedRoutedEventArgs> SelectedObjectsChanged {
            add { AddHandler(SelectedObjectsChangedEvent, value); }
            remove { RemoveHandler(SelectedObjectsChangedEvent, value); }
        }


        /// <summary>
        /// Initializes the type.
        /// </summary>
        [SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
        [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
        static PropertyGrid() {
            // Override the Style
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PropertyGrid), new FrameworkPropertyMetadata(typeof(PropertyGrid)));
            CommandManager.RegisterClassCommandBinding(typeof(PropertyGrid), new CommandBinding(AddPropertyChildCommand, OnAddPropertyChildCommand, CanExecuteAddPropertyChildCommand));
            CommandManager.RegisterClassCommandBinding(typeof(PropertyGrid), new CommandBinding(RemovePropertyChildCommand, OnRemovePropertyChildCommand, CanExecuteRemovePropertyChildCommand));
            CommandManager.RegisterClassCommandBinding(typeof(PropertyGrid), new CommandBinding(ResetPropertyValueCommand, OnResetPropertyValueCommand, CanExecuteResetPropertyValueCommand));
            CommandManager.RegisterClassCommandBinding(typeof(PropertyGrid), new CommandBinding(ToggleSummaryVisibilityCommand, OnToggleSummaryVisibilityCommand));

            // Register event handlers
            EventManager.RegisterClassHandler(typeof(PropertyGrid), PropertyGrid.ItemContextMenuOpeningEvent, new EventHandler<ContextMenuItemRoutedEventArgs>(PropertyGrid.OnItemContextMenuOpeningEvent));
            EventManager.RegisterClassHandler(typeof(PropertyGrid), PropertyGrid.PropertyChangedEvent, new EventHandler<PropertyDataAccessorChangedRoutedEventArgs>(PropertyGrid.OnPropertyChangedEvent));
            EventManager.RegisterClassHandler(typeof(PropertyGrid), PropertyGrid.PropertyChangingEvent, new EventHandler<PropertyDataAccessorChangingRoutedEventArgs>(PropertyGrid.OnPropertyChangingEvent));
            EventManager.RegisterClassHandler(typeof(PropertyGrid), PropertyGrid.PropertyChildAddedEvent, new EventHandler<PropertyDataAccessorChildAddedRoutedEventArgs>(PropertyGrid.OnPropertyChildAddedEvent));
            EventManager.RegisterClassHandler(typeof(PropertyGrid), PropertyGrid.PropertyChildAddingEvent, new EventHandler<PropertyDataAccessorChildAddingRoutedEventArgs>(PropertyGrid.OnPropertyChildAddingEvent));
            EventManager.RegisterClassHandler(typeof(PropertyGrid), PropertyGrid.PropertyChildRemovedEvent, new EventHandler<PropertyDataAccessorChildRemovedRoutedEventArgs>(PropertyGrid.OnPropertyChildRemovedEvent));
            EventManager.RegisterClassHandler(typeof(PropertyGrid), PropertyGrid.PropertyChildRemovingEvent, new EventHandler<PropertyDataAccessorChildRemovingRoutedEventArgs>(PropertyGrid.OnPropertyChildRemovingEvent));

            // Initialize the text input focus delegates
            TextInputFocusDelegates = new Dictionary<Type, Action<UIElement, TextCompositionEventArgs>>();
            TextInputFocusDelegates.Add(typeof(TextBox), textBoxTextInput);
            TextInputFocusDelegates.Add(typeof(System.Windows.Controls.Primitives.ToggleButton), toggleButtonTextInput);
            TextInputFocusDelegates.Add(typeof(UIElement), uiElementTextInput);

            // Initialize a shared TypeConverter
            CollectionConverter = new ExpandableCollectionConverter();
        }

        /// <summary>
        /// Initializes a new instance of the PropertyGrid class.
        /// </summary>
        public PropertyGrid() {
            // Initialize the default collections for this instance
            this.categoryEditors = new CategoryEditorCollection();
            this.categoryEditors.CollectionChanged += new NotifyCollectionChangedEventHandler(OnCategoryEditorsCollectionChanged);
            this.propertyEditors = new PropertyEditorCollection();
            this.propertyEditors.CollectionChanged += new NotifyCollectionChangedEventHandler(OnPropertyEditorsCollectionChanged);
            this.properties = new PropertyDataAccessorCollection(this);
            this.properties.CollectionChanged += new NotifyCollectionChangedEventHandler(OnPropertiesCollectionChanged);

            // Initialize the columns for this instance
            this.InitializeColumns();
            this.InitializeSortDescriptions();

            // Mark as needing update
            this.isUpdateRequired = true;

            // Watch for the initial load
            this.Loaded += new RoutedEventHandler(this.OnLoaded);

            // Prime the coercion of properties that didn't exist before their default value could be set
            this.CoerceValue(PropertyGrid.DataFactoryProperty);
            this.CoerceValue(PropertyGrid.NameTemplateSelectorProperty);
            this.CoerceValue(PropertyGrid.ValueTemplateSelectorProperty);
        }

        #region ILogicalParent Members

        void ILogicalParent.AddLogicalChild(object child) {
            this.AddLogicalChild(child);
        }

        void ILogicalParent.RemoveLogicalChild(object child) {
            this.RemoveLogicalChild(child);
        }

        #endregion

        private void InvalidateUpdateRequired() {
            if (IsItemsSourceAutoUpdated)
                UpdateItemsSource();
        }

        private static void AreAttachedPropertiesBrowsablePropertyChanged(PropertyGrid grid, bool value) {
            // Force refresh
            grid.isUpdateRequired = true;
            grid.InvalidateUpdateRequired();
        }

        private static void AreDefaultSortDescriptionsEnabledPropertyChanged(PropertyGrid grid, bool value) {
            grid.BeginUpdate();
            try {
                // Remove the default sort descriptions
                grid.SortDescriptions.Remove(categorySortDescription);
                grid.SortDescriptions.Remove(nameSortDescription);

                // Insert them at the front when enabled
                if (value) {
                    grid.SortDescriptions.Insert(0, nameSortDescription);
                    grid.SortDescriptions.Insert(0, categorySortDescription);
                }
            }
            finally {
                grid.EndUpdate();
            }
        }

        private static void AreEmptyAccessorsFilteredPropertyChanged(DependencyObject target, DependencyPropertyChangedEventArgs e) {
            PropertyGrid grid = target as PropertyGrid;
            if (grid != null)
                grid.OnDataFilterChanged();
        }

        private static void AreInheritedPropertiesBrowsablePropertyChanged(PropertyGrid grid, bool value) {
            // Force refresh
            grid.isUpdateRequired = true;
            grid.InvalidateUpdateRequired();
        }

        private static void AreNestedCategoriesSupportedPropertyChanged(PropertyGrid grid, bool value) {
            // Force refresh
            grid.isUpdateRequired = true;
            grid.InvalidateUpdateRequired();
        }

        private static void BrowsableAttributesPropertyChanged(PropertyGrid grid, IEnumerable<Attribute> value) {
            // Force refresh
            grid.isUpdateRequired = true;
            grid.InvalidateUpdateRequired();
        }

        private static void CollectionDisplayModePropertyChanged(PropertyGrid grid, PropertyGridCollectionDisplayMode value) {
            // Force refresh
            grid.isUpdateRequired = true;
            grid.InvalidateUpdateRequired();
        }

        private static void DataFactoryPropertyChanged(PropertyGrid grid, IDataFactory value) {
            // Force refresh
            grid.isUpdateRequired = true;
            grid.InvalidateUpdateRequired();
        }

        private static void PropertyExpandabilityPropertyChanged(PropertyGrid grid, PropertyGridPropertyExpandability value) {
            // Force refresh
            grid.isUpdateRequired = true;
            grid.InvalidateUpdateRequired();
        }

        private static void CanExecuteAddPropertyChildCommand(object sender, CanExecuteRoutedEventArgs e) {
            if (sender is PropertyGrid)
                ((PropertyGrid)sender).CanExecuteAddPropertyChild(e);
        }

        private static void CanExecuteRemovePropertyChildCommand(object sender, CanExecuteRoutedEventArgs e) {
            if (sender is PropertyGrid)
                ((PropertyGrid)sender).CanExecuteRemovePropertyChild(e);
        }

        private static void CanExecuteResetPropertyValueCommand(object sender, CanExecuteRoutedEventArgs e) {
            if (sender is PropertyGrid)
                ((PropertyGrid)sender).CanExecuteResetPropertyValue(e);
        }

        private static object OnCoerceDataFactoryProperty(DependencyObject target, object value) {
            // Default to a type descriptor factory
            return ((value != null) || !(target is PropertyGrid)) ? value : new TypeDescriptorFactory();
        }

        private static object OnCoerceNameTemplateSelectorProperty(DependencyObject target, object value) {
            // Default to a name template selector
            return value ?? new NameTemplateSelector(target as PropertyGrid);
        }

        private static object OnCoerceValueTemplateSelectorProperty(DependencyObject target, object value) {
            // Default to a value template selector
            return value ?? new ValueTemplateSelector(target as PropertyGrid);
        }

        internal static object[] CreateArray(IEnumerable enumerableObject) {
            if (enumerableObject == null)
                return null;

            List<object> array = new List<object>();
            foreach (object item in enumerableObject)
                array.Add(item);
            return array.ToArray();
        }

        internal static T[] CreateArray<T>(IEnumerable<T> enumerableObject) {
            if (enumerableObject == null)
                return null;

            List<T> array = new List<T>();
            foreach (T item in enumerableObject)
                array.Add(item);
            return array.ToArray();
        }

        private DataFactoryOptions CreateDataFactoryOptions() {
            return new DataFactoryOptions() {
                AreAttachedPropertiesBrowsable = this.AreAttachedPropertiesBrowsable,
                AreInheritedPropertiesBrowsable = this.AreInheritedPropertiesBrowsable,
                AreNestedCategoriesSupported = this.AreNestedCategoriesSupported,
                BrowsableAttributes = CreateArray(this.BrowsableAttributes),
                CategoryEditors = this.CategoryEditors.ToArray(),
                CollectionDisplayMode = this.CollectionDisplayMode,
                IsCategorized = this.IsCategorized,
                MiscCategoryTitle = this.MiscCategoryTitle,
                ParentAccessor = null,
                Properties = this.Properties.ToArray(),
                PropertyExpandability = this.PropertyExpandability,
            };
        }

        private void InitializeColumns() {
            TreeListViewColumnCollection columns = new TreeListViewColumnCollection();

            // Name column
            TreeListViewColumn nameColumn = new TreeListViewColumn() { Header = "Name", MinWidth = 25 };
            BindingOperations.SetBinding(nameColumn, TreeListViewColumn.IsResizableProperty, new Binding("AreDefaultColumnsResizable") { Source = this });
            BindingOperations.SetBinding(nameColumn, TreeListViewColumn.CellContainerStyleProperty, new Binding("NameCellContainerStyle") { Source = this });
            BindingOperations.SetBinding(nameColumn, TreeListViewColumn.CellTemplateSelectorProperty, new Binding("NameTemplateSelector") { Source = this });
            columns.Add(nameColumn);

            // Value column
            TreeListViewColumn valueColumn = new TreeListViewColumn() { Header = "Value", MinWidth = 25, IsResizable = false };
            BindingOperations.SetBinding(valueColumn, TreeListViewColumn.CellContainerStyleProperty, new Binding("ValueCellContainerStyle") { Source = this });
            BindingOperations.SetBinding(valueColumn, TreeListViewColumn.CellTemplateSelectorProperty, new Binding("ValueTemplateSelector") { Source = this });
            columns.Add(valueColumn);

            this.Columns = columns;
        }

        private void InitializeSortDescriptions() {
            this.sortDescriptions = new SortDescriptionCollection();
            if (this.AreDefaultSortDescriptionsEnabled) {
                this.sortDescriptions.Add(categorySortDescription);
                this.sortDescriptions.Add(nameSortDescription);
            }
            ((INotifyCollectionChanged)this.sortDescriptions).CollectionChanged += new NotifyCollectionChangedEventHandler(OnSortDescriptionsCollectionChanged);
        }

        private static void OnAddPropertyChildCommand(object sender, ExecutedRoutedEventArgs e) {
            if (sender is PropertyGrid)
                ((PropertyGrid)sender).OnAddPropertyChild(e);
        }

        private static void OnAreAttachedPropertiesBrowsablePropertyChanged(DependencyObject target, DependencyPropertyChangedEventArgs e) {
            PropertyGrid grid = target as PropertyGrid;
            if (grid != null)
                PropertyGrid.AreAttachedPropertiesBrowsablePropertyChanged(grid, (bool)e.NewValue);
        }

        private static void OnAreDefaultSortDescriptionsEnabledPropertyChanged(DependencyObject target, DependencyPropertyChangedEventArgs e) {
            PropertyGrid grid = target as PropertyGrid;
            if (grid != null)
                PropertyGrid.AreDefaultSortDescriptionsEnabledPropertyChanged(grid, (bool)e.NewValue);
        }

        private static void OnAreEmptyAccessorsFilteredPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            PropertyGrid.AreEmptyAccessorsFilteredPropertyChanged(d, e);
        }

        private static void OnAreInheritedPropertiesBrowsablePropertyChanged(DependencyObject target, DependencyPropertyChangedEventArgs e) {
            PropertyGrid grid = target as PropertyGrid;
            if (grid != null)
                PropertyGrid.AreInheritedPropertiesBrowsablePropertyChanged(grid, (bool)e.NewValue);
        }

        private static void OnAreNestedCategoriesSupportedPropertyChanged(DependencyObject target, DependencyPropertyChangedEventArgs e) {
            PropertyGrid grid = target as PropertyGrid;
            if (grid != null)
                PropertyGrid.AreNestedCategoriesSupportedPropertyChanged(grid, (bool)e.NewValue);
        }

        private static void OnBrowsableAttributesPropertyChanged(DependencyObject target, DependencyPropertyChangedEventArgs e) {
            PropertyGrid grid = target as PropertyGrid;
            if (grid != null)
                PropertyGrid.BrowsableAttributesPropertyChanged(grid, (IEnumerable<Attribute>)e.NewValue);
        }

        private void OnCategoryEditorsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            // Force refresh
            this.isUpdateRequired = true;
            this.InvalidateUpdateRequired();
        }

        private static void OnCollectionDisplayModePropertyChanged(DependencyObject target, DependencyPropertyChangedEventArgs e) {
            PropertyGrid grid = target as PropertyGrid;
            if (grid != null)
                PropertyGrid.CollectionDisplayModePropertyChanged(grid, (PropertyGridCollectionDisplayMode)e.NewValue);
        }

        private static void OnDataFactoryPropertyChanged(DependencyObject target, DependencyPropertyChangedEventArgs e) {
            PropertyGrid grid = target as PropertyGrid;
            if (grid != null)
                PropertyGrid.DataFactoryPropertyChanged(grid, (IDataFactory)e.NewValue);
        }

        private void OnDataFilterChanged(object sender, RoutedEventArgs e) {
            this.OnDataFilterChanged();
        }

        private void OnDataFilterChanged() {
            if ((!this.isLoaded) || (this.updateCount != 0) || (this.collectionView == null))
                return;

            // Schedule a refresh of the view
            this.filterRefreshCount++;
            this.Dispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(this.OnRefreshCallback), null);
        }

        private static void OnDataFilterPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            PropertyGrid grid = d as PropertyGrid;
            if (grid == null)
                return;

            // Make sure to unhook
            IDataFilter dataFilter = e.OldValue as IDataFilter;
            if (dataFilter != null) {
                dataFilter.FilterChanged -= new EventHandler<RoutedEventArgs>(grid.OnDataFilterChanged);
                grid.RemoveLogicalChild(dataFilter);
            }

            // Make sure to hook
            dataFilter = e.NewValue as IDataFilter;
            if (dataFilter != null) {
                grid.AddLogicalChild(dataFilter);
                dataFilter.FilterChanged += grid.OnDataFilterChanged;
            }

            // Synchronize the view
            grid.OnDataFilterChanged();
        }

        private bool OnFilterCallback(object item) {
            IDataAccessor dataAccessor = item as IDataAccessor;
            if (dataAccessor == null)
                return true;

            // Wrap the filter when empty accessors should be filtered
            IDataFilter dataFilter = this.DataFilter;
            if (this.AreEmptyAccessorsFiltered)
                dataFilter = new EmptyAccessorFilterGroup(false) { DataFilter = dataFilter };

            if (dataFilter == null)
                return true;

            return !dataFilter.Filter(dataAccessor);
        }

        private static void OnIsCategorizedPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            PropertyGrid grid = (PropertyGrid)d;

            // Force refresh
            grid.isUpdateRequired = true;
            grid.InvalidateUpdateRequired();
        }

        private static void OnItemContextMenuOpeningEvent(object sender, ContextMenuItemRoutedEventArgs e) {
            PropertyGrid target = (PropertyGrid)sender;
            target.OnItemContextMenuOpening(e);
        }

        /// <summary>
        /// Handles the event that occurs when an item wants to display a context menu.
        /// </summary>
        internal void OnItemContextMenuOpening(PropertyGridDataAccessorItem itemElement, ContextMenuEventArgs e) {
            if (itemElement == null)
                throw new ArgumentNullException("itemElement");

            ContextMenuItemRoutedEventArgs e2 = new ContextMenuItemRoutedEventArgs(itemElement.ContextMenu, ItemContextMenuOpeningEvent, itemElement);
            this.RaiseEvent(e2);

            // If the event handler assigned something to ContextMenu of the PropertyGridDataAccessorItem, we should try propagate it
            if (itemElement.ContextMenu != e2.Item)
                itemElement.ContextMenu = e2.Item;

            e.Handled = e2.Handled;
        }

        private void OnLoaded(object sender, RoutedEventArgs e) {
            // Only handle the first load
            if (!this.isLoaded) {
                this.isLoaded = true;

                // Update the content once it's loaded
                this.InvalidateUpdateRequired();
            }
        }

        private static void OnMiscCategoryTitlePropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            PropertyGrid grid = (PropertyGrid)d;

            // Force refresh
            grid.isUpdateRequired = true;
            grid.InvalidateUpdateRequired();
        }

        private static void OnPropertyChangedEvent(object sender, PropertyDataAccessorChangedRoutedEventArgs e) {
            PropertyGrid target = (PropertyGrid)sender;
            target.OnPropertyChanged(e);
        }

        private static void OnPropertyChangingEvent(object sender, PropertyDataAccessorChangingRoutedEventArgs e) {
            PropertyGrid target = (PropertyGrid)sender;
            target.OnPropertyChanging(e);
        }

        private static void OnPropertyChildAddedEvent(object sender, PropertyDataAccessorChildAddedRoutedEventArgs e) {
            PropertyGrid target = (PropertyGrid)sender;
            target.OnPropertyChildAdded(e);
        }

        private static void OnPropertyChildAddingEvent(object sender, PropertyDataAccessorChildAddingRoutedEventArgs e) {
            // Give focus to the item if one exists
            PropertyGridDataAccessorItem item = e.OriginalSource as PropertyGridDataAccessorItem;
            if ((item != null) && (item.IsKeyboardFocusWithin))
                item.Focus();

            PropertyGrid target = (PropertyGrid)sender;
            target.OnPropertyChildAdding(e);
        }

        private static void OnPropertyChildRemovedEvent(object sender, PropertyDataAccessorChildRemovedRoutedEventArgs e) {
            PropertyGrid target = (PropertyGrid)sender;
            target.OnPropertyChildRemoved(e);
        }

        private static void OnPropertyChildRemovingEvent(object sender, PropertyDataAccessorChildRemovingRoutedEventArgs e) {
            // Give focus to the item if one exists
            PropertyGridDataAccessorItem item = e.OriginalSource as PropertyGridDataAccessorItem;
            if ((item != null) && (item.IsKeyboardFocusWithin))
                item.Focus();

            PropertyGrid target = (PropertyGrid)sender;
            target.OnPropertyChildRemoving(e);
        }

        private void OnPropertyEditorsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            // Force refresh
            this.isUpdateRequired = true;
            this.InvalidateUpdateRequired();
        }

        private static void OnPropertyExpandabilityPropertyChanged(DependencyObject target, DependencyPropertyChangedEventArgs e) {
            PropertyGrid grid = target as PropertyGrid;
            if (grid != null)
                PropertyGrid.PropertyExpandabilityPropertyChanged(grid, (PropertyGridPropertyExpandability)e.NewValue);
        }

        private void OnPropertiesCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            // Force refresh
            this.isUpdateRequired = true;
            this.InvalidateUpdateRequired();
        }

        private object OnRefreshCallback(object arg) {
            if (this.filterRefreshCount == 0)
                return null;

            this.filterRefreshCount = 0;
            if ((this.isLoaded) && (this.updateCount == 0) && (this.collectionView != null))
                this.collectionView.Refresh();
            return null;
        }

        private static void OnRemovePropertyChildCommand(object sender, ExecutedRoutedEventArgs e) {
            if (sender is PropertyGrid)
                ((PropertyGrid)sender).OnRemovePropertyChild(e);
        }

        private static void OnResetPropertyValueCommand(object sender, ExecutedRoutedEventArgs e) {
            if (sender is PropertyGrid)
                ((PropertyGrid)sender).OnResetPropertyValue(e);
        }

        private static void OnSelectedObjectPropertyChanged(DependencyObject target, DependencyPropertyChangedEventArgs e) {
            PropertyGrid grid = (PropertyGrid)target;
            if (grid.suppressUpdate)
                return;

            grid.suppressUpdate = true;
            try {
                // Synchronize the SelectedObjects
                if (e.NewValue != null)
                    grid.SelectedObjects = new object[] { e.NewValue };
                else if (grid.SelectedObjects != null)
                    grid.SelectedObjects = null;
            }
            finally {
                grid.suppressUpdate = false;
            }
        }

        private static void OnSelectedObjectsPropertyChanged(DependencyObject target, DependencyPropertyChangedEventArgs e) {
            PropertyGrid grid = target as PropertyGrid;
            if (grid != null)
                PropertyGrid.SelectedObjectsPropertyChanged(grid, (IEnumerable)e.OldValue, (IEnumerable)e.NewValue);
        }

        private void OnSelectedObjectsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            this.isUpdateRequired = true;
            this.InvalidateUpdateRequired();
        }

        private static void SelectedObjectsPropertyChanged(PropertyGrid grid, IEnumerable oldValue, IEnumerable newValue) {
            if (!grid.suppressUpdate) {
                grid.suppressUpdate = true;
                try {
                    // Synchronize the SelectedObject with the first item
                    object selectedObject = null;
                    if (newValue != null) {
                        foreach (object item in newValue) {
                            selectedObject = item;
                            break;
                        }
                    }
                    grid.SelectedObject = selectedObject;
                }
                finally {
                    grid.suppressUpdate = false;
                }
            }
            grid.OnSelectedObjectsChanged(oldValue, newValue);

            // Watch for collection changes
            INotifyCollectionChanged collection = oldValue as INotifyCollectionChanged;
            if (collection != null)
                collection.CollectionChanged -= new NotifyCollectionChangedEventHandler(grid.OnSelectedObjectsCollectionChanged);
            collection = newValue as INotifyCollectionChanged;
            if (collection != null)
                collection.CollectionChanged += new NotifyCollectionChangedEventHandler(grid.OnSelectedObjectsCollectionChanged);

            // Force refresh
            grid.isUpdateRequired = true;
            grid.InvalidateUpdateRequired();
        }

        private static void OnSortComparerPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            PropertyGrid grid = d as PropertyGrid;
            if (grid != null)
                grid.UpdateSortDescriptions();
        }

        private void OnSortDescriptionsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e) {
            this.UpdateSortDescriptions();
        }

        private static void OnToggleSummaryVisibilityCommand(object sender, ExecutedRoutedEventArgs e) {
            if (sender is PropertyGrid)
                ((PropertyGrid)sender).OnToggleSummaryVisibility(e);
        }

        private void SetItemsSource(object source) {
            if (source == null) {
                this.ClearValue(ItemsControl.ItemsSourceProperty);
                return;
            }

            Binding binding = new Binding();
            binding.Source = source;
            this.SetBinding(ItemsControl.ItemsSourceProperty, binding);
        }

        private void UpdateSortDescriptions() {
            if (this.collectionView == null)
                return;

            using (this.collectionView.DeferRefresh()) {
                if (this.SortComparer != null)
                    this.collectionView.CustomSort = this.SortComparer;
                else {
                    this.collectionView.SortDescriptions.Clear();
                    foreach (SortDescription sortDescription in this.SortDescriptions)
                        this.collectionView.SortDescriptions.Add(sortDescription);
                }
            }
        }

        private void UpdateItemsSource() {
            if ((!this.isLoaded) || (!this.isUpdateRequired) || (this.updateCount != 0))
                return;

            this.isUpdateRequired = false;

            UpdateItemsSourceData data = new UpdateItemsSourceData();
            data.DataFactory = this.DataFactory;
            data.Options = this.CreateDataFactoryOptions();
            data.SelectedObjects = PropertyGrid.CreateArray(this.SelectedObjects);
            this.updateTimestamp = ((this.updateTimestamp == long.MaxValue) ? 0 : this.updateTimestamp) + 1;
            data.Timestamp = this.updateTimestamp;

            if (this.IsAsynchronous)
                System.Threading.ThreadPool.QueueUserWorkItem(new System.Threading.WaitCallback(this.UpdateItemsSourceCore), data);
            else
                this.UpdateItemsSourceCore(data);
        }

        private void UpdateItemsSourceCore(object state) {
            long timestamp = -1L;
            IList<IDataAccessor> dataAccessors = null;

            if (state is UpdateItemsSourceData) {
                UpdateItemsSourceData data = (UpdateItemsSourceData)state;
                timestamp = data.Timestamp;

                // Quit if a newer update was requested
                if (this.updateTimestamp != timestamp)
                    return;

                if (data.DataFactory != null)
                    dataAccessors = data.DataFactory.GetDataAccessors(data.SelectedObjects, data.Options);
            }

            Action<IList<IDataAccessor>> apply = delegate(IList<IDataAccessor> accessors) {
                if ((timestamp != -1L) && (this.updateTimestamp != timestamp))
                    return;

                if (this.collectionView != null) {
                    this.collectionView.Dispose();
                    this.collectionView = null;
                }

                if (accessors != null) {
                    this.collectionView = new DisposableListCollectionView((IList)accessors);
                    using (this.collectionView.DeferRefresh()) {
                        this.collectionView.Filter = new Predicate<object>(this.OnFilterCallback);
                        this.UpdateSortDescriptions();
                    }
                }

                this.SetItemsSource(this.collectionView);
            };

            if (this.Dispatcher.CheckAccess())
                apply(dataAccessors);
            else
                this.Dispatcher.BeginInvoke(DispatcherPriority.DataBind, apply, dataAccessors);
        }

        /// <summary>
        /// Handles the CanAddPropertyChild command.
        /// </summary>
        protected virtual void CanExecuteAddPropertyChild(CanExecuteRoutedEventArgs e) {
            if (e == null)
                throw new ArgumentNullException("e");

            if (this.IsReadOnly) {
                e.CanExecute = false;
                e.Handled = true;
                return;
            }

            IPropertyDataAccessor accessor = e.Parameter as IPropertyDataAccessor;
            if (accessor == null)
                return;

            e.Handled = true;
            e.CanExecute = accessor.CanAddChild;
        }

        /// <summary>
        /// Handles the CanExecuteRemovePropertyChild command.
        /// </summary>
        protected virtual void CanExecuteRemovePropertyChild(CanExecuteRoutedEventArgs e) {
            if (e == null)
                throw new ArgumentNullException("e");

            if (this.IsReadOnly) {
                e.CanExecute = false;
                e.Handled = true;
                return;
            }

            IPropertyDataAccessor accessor = e.Parameter as IPropertyDataAccessor;
            if (accessor == null)
                return;

            e.Handled = true;
            e.CanExecute = accessor.CanRemove;
        }

        /// <summary>
        /// Handles the CanResetPropertyValue command.
        /// </summary>
        protected virtual void CanExecuteResetPropertyValue(CanExecuteRoutedEventArgs e) {
            if (e == null)
                throw new ArgumentNullException("e");

            if (this.IsReadOnly) {
                e.CanExecute = false;
                e.Handled = true;
                return;
            }

            IPropertyDataAccessor accessor = e.Parameter as IPropertyDataAccessor;
            if (accessor == null)
                return;

            e.Handled = true;
            e.CanExecute = !accessor.IsReadOnly && accessor.CanReset;
        }

        /// <summary>
        /// Handles the OnAddPropertyChild command.
        /// </summary>
        protected virtual void OnAddPropertyChild(ExecutedRoutedEventArgs e) {
            if (e == null)
                throw new ArgumentNullException("e");

            IPropertyDataAccessor accessor = e.Parameter as IPropertyDataAccessor;
            if (((accessor != null) && accessor.CanAddChild) && !this.IsReadOnly) {

                // Add a child and mark as handled
                e.Handled = true;
                accessor.AddChild();
            }
        }

        /// <summary>
        /// Performs template-specific initialization.
        /// </summary>
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();

            this.TryFindResource(BuiltinEditors.PropertyEditorsModifierKey);
        }

        /// <summary>
        /// Raises the <see cref="ItemContextMenuOpening"/> routed event.
        /// </summary>
        /// <param name="e">A <see cref="ContextMenuItemRoutedEventArgs"/> that contains the event data.</param>
        protected virtual void OnItemContextMenuOpening(ContextMenuItemRoutedEventArgs e) {
        }

        /// <summary>
        /// Raises the KeyDown event.
        /// </summary>
        /// <param name="e">Information about the event.</param>
        protected override void OnKeyDown(KeyEventArgs e) {
            if (e == null)
                throw new ArgumentNullException("e");

            // Don't move away on Tab
            if (e.Key == Key.Tab)
                return;
            base.OnKeyDown(e);
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanged"/> routed event.
        /// </summary>
        /// <param name="e">A <see cref="PropertyDataAccessorChangedRoutedEventArgs"/> that contains the event data.</param>
        protected virtual void OnPropertyChanged(PropertyDataAccessorChangedRoutedEventArgs e) {
        }

        /// <summary>
        /// Raises the <see cref="PropertyChanging"/> routed event.
        /// </summary>
        /// <param name="e">A <see cref="PropertyDataAccessorChangingRoutedEventArgs"/> that contains the event data.</param>
        protected virtual void OnPropertyChanging(PropertyDataAccessorChangingRoutedEventArgs e) {
        }

        /// <summary>
        /// Raises the <see cref="PropertyChildAdded"/> routed event.
        /// </summary>
        /// <param name="e">A <see cref="PropertyDataAccessorChildAddedRoutedEventArgs"/> that contains the event data.</param>
        protected virtual void OnPropertyChildAdded(PropertyDataAccessorChildAddedRoutedEventArgs e) {
        }

        /// <summary>
        /// Raises the <see cref="PropertyChildAdding"/> routed event.
        /// </summary>
        /// <param name="e">A <see cref="PropertyDataAccessorChildAddingRoutedEventArgs"/> that contains the event data.</param>
        protected virtual void OnPropertyChildAdding(PropertyDataAccessorChildAddingRoutedEventArgs e) {
        }

        /// <summary>
        /// Raises the <see cref="PropertyChildRemoved"/> routed event.
        /// </summary>
        /// <param name="e">A <see cref="PropertyDataAccessorChildRemovedRoutedEventArgs"/> that contains the event data.</param>
        protected virtual void OnPropertyChildRemoved(PropertyDataAccessorChildRemovedRoutedEventArgs e) {
        }

        /// <summary>
        /// Raises the <see cref="PropertyChildRemoving"/> routed event.
        /// </summary>
        /// <param name="e">A <see cref="PropertyDataAccessorChildRemovingRoutedEventArgs"/> that contains the event data.</param>
        protected virtual void OnPropertyChildRemoving(PropertyDataAccessorChildRemovingRoutedEventArgs e) {
        }

        /// <summary>
        /// Handles the OnRemovePropertyChild command.
        /// </summary>
        protected virtual void OnRemovePropertyChild(ExecutedRoutedEventArgs e) {
            if (e == null)
                throw new ArgumentNullException("e");

            IPropertyDataAccessor accessor = e.Parameter as IPropertyDataAccessor;
            if (((accessor != null) && accessor.CanRemove) && !this.IsReadOnly) {

                // Remove the property and mark as handled
                e.Handled = true;
                accessor.Remove();
            }
        }

        /// <summary>
        /// Handles the OnResetPropertyValue command.
        /// </summary>
        protected virtual void OnResetPropertyValue(ExecutedRoutedEventArgs e) {
            if (e == null)
                throw new ArgumentNullException("e");

            IPropertyDataAccessor accessor = e.Parameter as IPropertyDataAccessor;
            if (((accessor != null) && !accessor.IsReadOnly) && !this.IsReadOnly) {

                // Reset the property and mark as handled
                e.Handled = true;
                accessor.Reset();
            }

        }

        /// <summary>
        /// Raises the <see cref="SelectedObjectsChanged"/> routed event.
        /// </summary>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        protected virtual void OnSelectedObjectsChanged(IEnumerable oldValue, IEnumerable newValue) {
            IEnumerablePropertyChangedRoutedEventArgs e = new IEnumerablePropertyChangedRoutedEventArgs(PropertyGrid.SelectedObjectsChangedEvent, oldValue, newValue);
            e.Source = this;
            this.RaiseEvent(e);
        }


        /// <summary>
        /// Handles the OnToggleSummaryVisibility command.
        /// </summary>
        protected virtual void OnToggleSummaryVisibility(ExecutedRoutedEventArgs e) {
            if (e == null)
                throw new ArgumentNullException("e");
            e.Handled = true;
            this.IsSummaryVisible = !this.IsSummaryVisible;
        }

        /// <summary>
        /// Prepares the specified element to display the specified item.
        /// </summary>
        protected override void PrepareContainerForItemOverride(DependencyObject element, object item) {
            PropertyGridDataAccessorItem itemElement = element as PropertyGridDataAccessorItem;
            if (itemElement != null) {
                // Inform the item how to generate properties
                itemElement.PropertyGeneratorMetadata = new Primitives.PropertyGeneratorMetadata() {
                    AreAttachedPropertiesBrowsable = this.AreAttachedPropertiesBrowsable,
                    AreInheritedPropertiesBrowsable = this.AreInheritedPropertiesBrowsable,
                    BrowsableAttributes = this.BrowsableAttributes,
                    CollectionDisplayMode = this.CollectionDisplayMode,
                    DataFactory = this.DataFactory,
                    PropertyExpandability = this.PropertyExpandability,
                };

                // Generate the item
                itemElement.InvalidateAccessor(true);
            }

            base.PrepareContainerForItemOverride(element, item);
        }

        /// <summary>
        /// Gets the collection of <see cref="CategoryEditor"/> items associated with the PropertyGrid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors.CategoryEditorCollection CategoryEditors {
            get { return this.categoryEditors; }
        }

        /// <summary>
        /// Gets or sets a comparer object used to sort an items collection.
        /// </summary>
        public IComparer SortComparer {
            get { return (IComparer) this.GetValue(PropertyGrid.SortComparerProperty); }
            set { this.SetValue(PropertyGrid.SortComparerProperty, value); }
        }

        /// <summary>
        /// Gets the collection of <see cref="SortDescription"/>.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public SortDescriptionCollection SortDescriptions {
            get { return this.sortDescriptions; }
        }

        /// <summary>
        /// Clears all data accessors from the root of the PropertyGrid.
        /// </summary>
        public void Cleanup() {
            // Find all properties
            for (int index = 0; index < this.Items.Count; index++) {
                PropertyGridDataAccessorItem item = this.ItemContainerGenerator.ContainerFromIndex(index) as PropertyGridDataAccessorItem;
                if (item != null)
                    item.ClearDataAccessors();
            }

            // Clear ItemsSource
            this.UpdateItemsSourceCore(null);
        }

        /// <summary>
        /// Returns a <see cref="Boolean"/> indicating whether the attached properties should be browsable within scenarios.
        /// </summary>
        /// <param name="obj">The object which knows information about attached properties.</param>
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
        public static bool GetAreAttachedPropertiesBrowsable(DependencyObject obj) {
            if (obj == null)
                throw new ArgumentNullException("obj");

            return (bool)obj.GetValue(PropertyGrid.AreAttachedPropertiesBrowsableProperty);
        }

        /// <summary>
        /// Returns a <see cref="Boolean"/> indicating whether supporting categories should be automatically expanded when they are generated.
        /// </summary>
        /// <param name="obj">The object which knows the auto expand state of categories.</param>
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
        public static bool GetAreCategoriesAutoExpanded(DependencyObject obj) {
            if (obj == null)
                throw new ArgumentNullException("obj");

            return (bool)obj.GetValue(PropertyGrid.AreCategoriesAutoExpandedProperty);
        }

        /// <summary>
        /// Returns a <see cref="Boolean"/> indicating whether empty accessors should be filtered.
        /// </summary>
        /// <param name="obj">The object from which to retrieve the state of the AreEmptyAccessorsFiltered property.</param>
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
        public static bool GetAreEmptyAccessorsFiltered(DependencyObject obj) {
            if (obj == null)
                throw new ArgumentNullException("obj");

            return (bool)obj.GetValue(PropertyGrid.AreEmptyAccessorsFilteredProperty);
        }

        /// <summary>
        /// Returns a <see cref="Boolean"/> indicating whether the inherited properties should be browsable within scenarios.
        /// </summary>
        /// <param name="obj">The object which knows information about attached properties.</param>
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
        public static bool GetAreInheritedPropertiesBrowsable(DependencyObject obj) {
            if (obj == null)
                throw new ArgumentNullException("obj");

            return (bool)obj.GetValue(PropertyGrid.AreInheritedPropertiesBrowsableProperty);
        }

        /// <summary>
        /// Returns the property used to determine the attributes of a <see cref="IPropertyDataAccessor"/> which allows it to be viewed by the user.
        /// </summary>
        /// <param name="obj">The object from which to retrieve the BrowsableAttributes property.</param>
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
        public static IEnumerable<Attribute> GetBrowsableAttributes(DependencyObject obj) {
            if (obj == null)
                throw new ArgumentNullException("obj");

            return (IEnumerable<Attribute>)obj.GetValue(PropertyGrid.BrowsableAttributesProperty);
        }

        /// <summary>
        /// Returns a <see cref="PropertyGridCollectionDisplayMode"/> indicating how the collections are displayed in the PropertyGrid.
        /// </summary>
        /// <param name="obj">The object which has CollectionDisplayMode attached value.</param>
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
        public static PropertyGridCollectionDisplayMode GetCollectionDisplayMode(DependencyObject obj) {
            if (obj == null)
                throw new ArgumentNullException("obj");

            return (PropertyGridCollectionDisplayMode)obj.GetValue(PropertyGrid.CollectionDisplayModeProperty);
        }

        /// <summary>
        /// Creates the element that is used to display an item.
        /// </summary>
        protected override DependencyObject GetContainerForItemOverride() {
            return new PropertyGridDataAccessorItem();
        }

        /// <summary>
        /// Returns the <see cref="IDataFactory"/> used to create <see cref="IDataAccessor"/> objects.
        /// </summary>
        /// <param name="obj">The object whose DataFactory property should be returned.</param>
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
        public static QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.IDataFactory GetDataFactory(DependencyObject obj) {
            if (obj == null)
                throw new ArgumentNullException("obj");

            return (QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.IDataFactory)obj.GetValue(PropertyGrid.DataFactoryProperty);
        }

        /// <summary>
        /// Returns the <see cref="IDataFilter"/> objects used to determine which objects should be filtered.
        /// </summary>
        /// <param name="obj">The object whose DataFilter property should be returned.</param>
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
        public static QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.IDataFilter GetDataFilter(DependencyObject obj) {
            if (obj == null)
                throw new ArgumentNullException("obj");

            return (QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.IDataFilter)obj.GetValue(PropertyGrid.DataFilterProperty);
        }

        /// <summary>
        /// Returns a <see cref="Boolean"/> indicating whether the automatic creation of the data should occur asynchronously.
        /// </summary>
        /// <param name="obj">The object which knows the setting.</param>
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
        public static bool GetIsAsynchronous(DependencyObject obj) {
            if (obj == null)
                throw new ArgumentNullException("obj");

            return (bool)obj.GetValue(PropertyGrid.IsAsynchronousProperty);
        }

        /// <summary>
        /// Returns a <see cref="Boolean"/> indicating whether the items will expose their context menus.
        /// </summary>
        /// <param name="obj">The object from which to retrieve the IsItemDefaultContextMenuEnabled property.</param>
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
        public static bool GetIsItemDefaultContextMenuEnabled(DependencyObject obj) {
            if (obj == null)
                throw new ArgumentNullException("obj");

            return (bool)obj.GetValue(PropertyGrid.IsItemDefaultContextMenuEnabledProperty);
        }

        /// <summary>
        /// Returns a <see cref="Boolean"/> indicating whether the data is read-only.
        /// </summary>
        /// <param name="obj">The object whose IsReadOnly property should be returned.</param>
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
        public static bool GetIsReadOnly(DependencyObject obj) {
            if (obj == null)
                throw new ArgumentNullException("obj");

            return (bool)obj.GetValue(PropertyGrid.IsReadOnlyProperty);
        }

        /// <summary>
        /// Returns a <see cref="PropertyGridPropertyExpandability"/> indicating whether the item should display in an expandable item.
        /// </summary>
        /// <param name="obj">The object from which to retrieve the PropertyExpandability property.</param>
        [AttachedPropertyBrowsableForChildren(IncludeDescendants = true)]
        public static PropertyGridPropertyExpandability GetPropertyExpandability(DependencyObject obj) {
            if (obj == null)
                throw new ArgumentNullException("obj");

            return (PropertyGridPropertyExpandability)obj.GetValue(PropertyGrid.PropertyExpandabilityProperty);
        }

        /// <summary>
        /// Gets or sets a <see cref="Boolean"/> indicating whether the attached properties should be browsable within scenarios.
        /// </summary>
        public bool AreAttachedPropertiesBrowsable {
            get { return (bool)this.GetValue(PropertyGrid.AreAttachedPropertiesBrowsableProperty); }
            set { this.SetValue(PropertyGrid.AreAttachedPropertiesBrowsableProperty, value); }
        }

        /// <summary>
        /// Gets or sets a <see cref="Boolean"/> indicating whether supporting categories should be automatically expanded when they are generated.
        /// </summary>
        public bool AreCategoriesAutoExpanded {
            get { return (bool)this.GetValue(PropertyGrid.AreCategoriesAutoExpandedProperty); }
            set { this.SetValue(PropertyGrid.AreCategoriesAutoExpandedProperty, value); }
        }

        /// <summary>
        /// Gets or sets a <see cref="Boolean"/> indicating whether default columns are resizable.
        /// </summary>
        public bool AreDefaultColumnsResizable {
            get { return (bool)this.GetValue(PropertyGrid.AreDefaultColumnsResizableProperty); }
            set { this.SetValue(PropertyGrid.AreDefaultColumnsResizableProperty, value); }
        }

        /// <summary>
        /// Gets or sets a <see cref="Boolean"/> indicating whether the default category and name sort descriptions are used.
        /// </summary>
        public bool AreDefaultSortDescriptionsEnabled {
            get { return (bool)this.GetValue(PropertyGrid.AreDefaultSortDescriptionsEnabledProperty); }
            set { this.SetValue(PropertyGrid.AreDefaultSortDescriptionsEnabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets a <see cref="Boolean"/> indicating whether empty accessors should be filtered.
        /// </summary>
        public bool AreEmptyAccessorsFiltered {
            get { return (bool)this.GetValue(PropertyGrid.AreEmptyAccessorsFilteredProperty); }
            set { this.SetValue(PropertyGrid.AreEmptyAccessorsFilteredProperty, value); }
        }

        /// <summary>
        /// Gets or sets a <see cref="Boolean"/> indicating whether the inherited properties should be browsable within scenarios.
        /// </summary>
        public bool AreInheritedPropertiesBrowsable {
            get { return (bool)this.GetValue(PropertyGrid.AreInheritedPropertiesBrowsableProperty); }
            set { this.SetValue(PropertyGrid.AreInheritedPropertiesBrowsableProperty, value); }
        }

        /// <summary>
        /// Gets or sets a <see cref="Boolean"/> indicating whether nested categories are supported.
        /// </summary>
        public bool AreNestedCategoriesSupported {
            get { return (bool)this.GetValue(PropertyGrid.AreNestedCategoriesSupportedProperty); }
            set { this.SetValue(PropertyGrid.AreNestedCategoriesSupportedProperty, value); }
        }

        /// <summary>
        /// Begins an update operation.
        /// </summary>
        public void BeginUpdate() {
            this.updateCount = Math.Min(Int32.MaxValue - 1, this.updateCount + 1);
        }

        /// <summary>
        /// Gets or sets the attributes of a <see cref="IPropertyDataAccessor"/> which allows it to be viewed by the user.
        /// </summary>
        public IEnumerable<Attribute> BrowsableAttributes {
            get { return (IEnumerable<Attribute>)this.GetValue(PropertyGrid.BrowsableAttributesProperty); }
            set { this.SetValue(PropertyGrid.BrowsableAttributesProperty, value); }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void ClearContainerForItemOverride(DependencyObject element, object item) {
            PropertyGridDataAccessorItem itemElement = element as PropertyGridDataAccessorItem;
            if ((itemElement != null) && (element != item))
                itemElement.ClearDataAccessors();

            base.ClearContainerForItemOverride(element, item);
        }

        /// <summary>
        /// Gets or sets the <see cref="TypeConverter"/> to use when converting <see cref="Array"/> and <see cref="List&lt;T&gt;"/> objects.
        /// </summary>
        public static TypeConverter CollectionConverter {
            get { return collectionConverter; }
            set { collectionConverter = value; }
        }

        /// <summary>
        /// Gets or sets a <see cref="PropertyGridCollectionDisplayMode"/> indicating how the collections are displayed in the PropertyGrid.
        /// </summary>
        public PropertyGridCollectionDisplayMode CollectionDisplayMode {
            get { return (PropertyGridCollectionDisplayMode)this.GetValue(PropertyGrid.CollectionDisplayModeProperty); }
            set { this.SetValue(PropertyGrid.CollectionDisplayModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="IDataFactory"/> used to create <see cref="IDataAccessor"/> objects.
        /// </summary>
        public QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.IDataFactory DataFactory {
            get { return (QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.IDataFactory)this.GetValue(PropertyGrid.DataFactoryProperty); }
            set { this.SetValue(PropertyGrid.DataFactoryProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="IDataFilter"/> used to determine which objects should be filtered.
        /// </summary>
        public QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.IDataFilter DataFilter {
            get { return (QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.IDataFilter)this.GetValue(PropertyGrid.DataFilterProperty); }
            set { this.SetValue(PropertyGrid.DataFilterProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> to use when the grid is empty.
        /// </summary>
        public DataTemplate EmptyTemplate {
            get { return (DataTemplate)this.GetValue(PropertyGrid.EmptyTemplateProperty); }
            set { this.SetValue(PropertyGrid.EmptyTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DataTemplateSelector"/> to use when the grid is empty.
        /// </summary>
        public DataTemplateSelector EmptyTemplateSelector {
            get { return (DataTemplateSelector)this.GetValue(PropertyGrid.EmptyTemplateSelectorProperty); }
            set { this.SetValue(PropertyGrid.EmptyTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// Ends an update operation.
        /// </summary>
        public void EndUpdate() {
            if (this.updateCount > 0) {
                this.updateCount = Math.Max(0, this.updateCount - 1);
                if (this.updateCount == 0)
                    this.InvalidateUpdateRequired();
            }
        }

        /// <summary>
        /// Gets or sets a <see cref="Boolean"/> indicating whether the automatic creation of the data should occur asynchronously.
        /// </summary>
        public bool IsAsynchronous {
            get { return (bool)this.GetValue(PropertyGrid.IsAsynchronousProperty); }
            set { this.SetValue(PropertyGrid.IsAsynchronousProperty, value); }
        }

        /// <summary>
        /// Gets or sets a <see cref="Boolean"/> indicating whether the items should be categorized.
        /// </summary>
        public bool IsCategorized {
            get { return (bool)this.GetValue(PropertyGrid.IsCategorizedProperty); }
            set { this.SetValue(PropertyGrid.IsCategorizedProperty, value); }
        }

        /// <summary>
        /// Gets or sets a <see cref="Boolean"/> indicating whether the items will expose their default context menu.
        /// </summary>
        public bool IsItemDefaultContextMenuEnabled {
            get { return (bool)this.GetValue(PropertyGrid.IsItemDefaultContextMenuEnabledProperty); }
            set { this.SetValue(PropertyGrid.IsItemDefaultContextMenuEnabledProperty, value); }
        }

        /// <summary>
        /// Gets or sets a <see cref="Boolean"/> indicating whether the items source is automatically updated.
        /// </summary>
        public bool IsItemsSourceAutoUpdated {
            get { return (bool)this.GetValue(PropertyGrid.IsItemsSourceAutoUpdatedProperty); }
            set { this.SetValue(PropertyGrid.IsItemsSourceAutoUpdatedProperty, value); }
        }

        /// <summary>
        /// Returns a value that declares whether a specified object is considered (visually) its own item container.  For example, ListBoxItem is its own item representation, while any object would be wrapped by a ContentPresenter as its item's visual representation.
        /// </summary>
        protected override bool IsItemItsOwnContainerOverride(object item) {
            return item is PropertyGridDataAccessorItem;
        }

        /// <summary>
        /// Gets or sets a <see cref="Boolean"/> indicating whether the data is read-only.
        /// </summary>
        public bool IsReadOnly {
            get { return (bool)this.GetValue(PropertyGrid.IsReadOnlyProperty); }
            set { this.SetValue(PropertyGrid.IsReadOnlyProperty, value); }
        }

        /// <summary>
        /// Gets or sets a <see cref="Boolean"/> indicating whether the summary is resizable.
        /// </summary>
        public bool IsSummaryResizable {
            get { return (bool)this.GetValue(PropertyGrid.IsSummaryResizableProperty); }
            set { this.SetValue(PropertyGrid.IsSummaryResizableProperty, value); }
        }

        /// <summary>
        /// Gets or sets a <see cref="Boolean"/> indicating whether the summary is visible.
        /// </summary>
        public bool IsSummaryVisible {
            get { return (bool)this.GetValue(PropertyGrid.IsSummaryVisibleProperty); }
            set { this.SetValue(PropertyGrid.IsSummaryVisibleProperty, value); }
        }

        /// <summary>
        /// Gets an enumerator to the logical children.
        /// </summary>
        protected override System.Collections.IEnumerator LogicalChildren {
            get {
                return LogicalTreeHelperExtended.Merge(base.LogicalChildren, this.Properties);
            }
        }

        /// <summary>
        /// Gets or sets the title to use for the "Miscellaneous" category.
        /// </summary>
        [Localizability(LocalizationCategory.Title)]
        public string MiscCategoryTitle {
            get { return (string)this.GetValue(PropertyGrid.MiscCategoryTitleProperty); }
            set { this.SetValue(PropertyGrid.MiscCategoryTitleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="ModifiedPropertyDisplayMode"/> that indicates how modified properties should be visually indicated.
        /// </summary>
        public ModifiedPropertyDisplayMode ModifiedPropertyDisplayMode {
            get { return (ModifiedPropertyDisplayMode)this.GetValue(PropertyGrid.ModifiedPropertyDisplayModeProperty); }
            set { this.SetValue(PropertyGrid.ModifiedPropertyDisplayModeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="Style"/> to use for property names.
        /// </summary>
        public Style NameCellContainerStyle {
            get { return (Style)this.GetValue(PropertyGrid.NameCellContainerStyleProperty); }
            set { this.SetValue(PropertyGrid.NameCellContainerStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DataTemplateSelector"/> to use for name content for items.
        /// </summary>
        public DataTemplateSelector NameTemplateSelector {
            get { return (DataTemplateSelector)this.GetValue(PropertyGrid.NameTemplateSelectorProperty); }
            set { this.SetValue(PropertyGrid.NameTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// Gets or sets a <see cref="PropertyGridPropertyExpandability"/> indicating whether the item should display in an expandable item.
        /// </summary>
        public PropertyGridPropertyExpandability PropertyExpandability {
            get { return (PropertyGridPropertyExpandability)this.GetValue(PropertyGrid.PropertyExpandabilityProperty); }
            set { this.SetValue(PropertyGrid.PropertyExpandabilityProperty, value); }
        }

        /// <summary>
        /// Gets a collection of <see cref="IPropertyDataAccessor"/> items.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public PropertyDataAccessorCollection Properties {
            get { return this.properties; }
        }

        /// <summary>
        /// Gets a collection of <see cref="PropertyEditor"/> items.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors.PropertyEditorCollection PropertyEditors {
            get { return this.propertyEditors; }
        }

        /// <summary>
        /// Refreshes the items in the grid.
        /// </summary>
        public void Refresh() {
            this.isUpdateRequired = true;
            this.UpdateItemsSource();
        }

        /// <summary>
        /// Gets or sets the selected <see cref="Object"/> target.
        /// </summary>
        public object SelectedObject {
            get { return this.GetValue(PropertyGrid.SelectedObjectProperty); }
            set { this.SetValue(PropertyGrid.SelectedObjectProperty, value); }
        }

        /// <summary>
        /// Gets or sets the selected <see cref="IEnumerable"/> target.
        /// </summary>
        public IEnumerable SelectedObjects {
            get { return (IEnumerable)this.GetValue(PropertyGrid.SelectedObjectsProperty); }
            set { this.SetValue(PropertyGrid.SelectedObjectsProperty, value); }
        }

        /// <summary>
        /// Sets a <see cref="Boolean"/> indicating whether the attached properties should be browsable within scenarios.
        /// </summary>
        /// <param name="obj">The object which knows information about attached properties.</param>
        /// <param name="value">A <see cref="Boolean"/> indicating whether the attached properties should be browsable within scenarios.</param>
        public static void SetAreAttachedPropertiesBrowsable(DependencyObject obj, bool value) {
            if (obj == null) throw new ArgumentNullException("obj");

            obj.SetValue(PropertyGrid.AreAttachedPropertiesBrowsableProperty, value);
        }

        /// <summary>
        /// Sets a <see cref="Boolean"/> indicating whether supporting categories should be automatically expanded when they are generated.
        /// </summary>
        /// <param name="obj">The object which will know the auto expand state of categories.</param>
        /// <param name="value">A <see cref="Boolean"/> indicating whether supporting categories should be automatically expanded when they are generated.</param>
        public static void SetAreCategoriesAutoExpanded(DependencyObject obj, bool value) {
            if (obj == null)
                throw new ArgumentNullException("obj");
            obj.SetValue(PropertyGrid.AreCategoriesAutoExpandedProperty, value);
        }

        /// <summary>
        /// Sets a <see cref="Boolean"/> indicating whether empty accessors should be filtered.
        /// </summary>
        /// <param name="obj">The object to which the state of the AreEmptyAccessorsFiltered property should be set.</param>
        /// <param name="value">A <see cref="Boolean"/> indicating whether empty accessors should be filtered.</param>
        public static void SetAreEmptyAccessorsFiltered(DependencyObject obj, bool value) {
            if (obj == null)
                throw new ArgumentNullException("obj");
            obj.SetValue(PropertyGrid.AreEmptyAccessorsFilteredProperty, value);
        }

        /// <summary>
        /// Sets a <see cref="Boolean"/> indicating whether the inherited properties should be browsable within scenarios.
        /// </summary>
        /// <param name="obj">The object which knows information about attached properties.</param>
        /// <param name="value">A <see cref="Boolean"/> indicating whether the inherited properties should be browsable within scenarios.</param>
        public static void SetAreInheritedPropertiesBrowsable(DependencyObject obj, bool value) {
            if (obj == null)
                throw new ArgumentNullException("obj");
            obj.SetValue(PropertyGrid.AreInheritedPropertiesBrowsableProperty, value);
        }

        /// <summary>
        /// Sets the property used to determine the attributes of a <see cref="IPropertyDataAccessor"/> which allows it to be viewed by the user.
        /// </summary>
        /// <param name="obj">The object to which to invoke the BrowsableAttributes property.</param>
        /// <param name="value">The new property value.</param>
        public static void SetBrowsableAttributes(DependencyObject obj, IEnumerable<Attribute> value) {
            if (obj == null)
                throw new ArgumentNullException("obj");
            obj.SetValue(PropertyGrid.BrowsableAttributesProperty, value);
        }

        /// <summary>
        /// Sets a <see cref="PropertyGridCollectionDisplayMode"/> indicating how the collections are displayed in the PropertyGrid.
        /// </summary>
        /// <param name="obj">The object which will have the CollectionDisplayMode attached value set.</param>
        /// <param name="value">A <see cref="PropertyGridCollectionDisplayMode"/> indicating how the collections are displayed in the PropertyGrid.</param>
        public static void SetCollectionDisplayMode(DependencyObject obj, PropertyGridCollectionDisplayMode value) {
            if (obj == null)
                throw new ArgumentNullException("obj");
            obj.SetValue(PropertyGrid.CollectionDisplayModeProperty, value);
        }

        /// <summary>
        /// Sets the <see cref="IDataFactory"/> used to create <see cref="IDataAccessor"/> objects.
        /// </summary>
        /// <param name="obj">The object whose DataFactory property should be set.</param>
        /// <param name="value">The new property value.</param>
        public static void SetDataFactory(DependencyObject obj, QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.IDataFactory value) {
            if (obj == null) throw new ArgumentNullException("obj");

            obj.SetValue(PropertyGrid.DataFactoryProperty, value);
        }

        /// <summary>
        /// Sets the <see cref="IDataFilter"/> objects used to determine which objects should be filtered.
        /// </summary>
        /// <param name="obj">The object whose DataFilter property should be set.</param>
        /// <param name="value">The new property value.</param>
        public static void SetDataFilter(DependencyObject obj, QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives.IDataFilter value) {
            if (obj == null) throw new ArgumentNullException("obj");

            obj.SetValue(PropertyGrid.DataFilterProperty, value);
        }

        /// <summary>
        /// Sets a <see cref="Boolean"/> indicating whether the automatic creation of the data should occur asynchronously.
        /// </summary>
        /// <param name="obj">The object which knows the setting.</param>
        /// <param name="value">A <see cref="Boolean"/> indicating whether the automatic creation of the data should occur asynchronously.</param>
        public static void SetIsAsynchronous(DependencyObject obj, bool value) {
            if (obj == null)
                throw new ArgumentNullException("obj");
            obj.SetValue(PropertyGrid.IsAsynchronousProperty, value);
        }

        /// <summary>
        /// Sets a <see cref="Boolean"/> indicating whether the items should expose their context menus.
        /// </summary>
        /// <param name="obj">The object to which the IsItemDefaultContextMenuEnabled attached property is set.</param>
        /// <param name="value">A <see cref="Boolean"/> indicating whether the items should expose their context menus/.</param>
        public static void SetIsItemDefaultContextMenuEnabled(DependencyObject obj, bool value) {
            if (obj == null)
                throw new ArgumentNullException("obj");
            obj.SetValue(PropertyGrid.IsItemDefaultContextMenuEnabledProperty, value);
        }

        /// <summary>
        /// Sets a <see cref="Boolean"/> indicating whether the data is read-only.
        /// </summary>
        /// <param name="obj">The object whose IsReadOnly property should be set.</param>
        /// <param name="value">A <see cref="Boolean"/> indicating whether the data is read-only.</param>
        public static void SetIsReadOnly(DependencyObject obj, bool value) {
            if (obj == null) throw new ArgumentNullException("obj");

            obj.SetValue(PropertyGrid.IsReadOnlyProperty, value);
        }

        /// <summary>
        /// Sets a <see cref="PropertyGridPropertyExpandability"/> indicating whether the item should display in an expandable item.
        /// </summary>
        /// <param name="obj">The object to which to set the PropertyExpandability property.</param>
        /// <param name="value">A <see cref="PropertyGridPropertyExpandability"/> indicating whether the item should display in an expandable item.</param>
        public static void SetPropertyExpandability(DependencyObject obj, PropertyGridPropertyExpandability value) {
            if (obj == null)
                throw new ArgumentNullException("obj");
            obj.SetValue(PropertyGrid.PropertyExpandabilityProperty, value);
        }

        /// <summary>
        /// Gets or sets the height of the summary.
        /// </summary>
        [TypeConverter(typeof(LengthConverter))]
        public double SummaryHeight {
            get { return (double)this.GetValue(PropertyGrid.SummaryHeightProperty); }
            set { this.SetValue(PropertyGrid.SummaryHeightProperty, value); }
        }

        /// <summary>
        /// Gets a <see cref="Boolean"/> indicating whether the summary can be automatically sized to fit its content.
        /// </summary>
        public bool SummaryCanAutoSize {
            get { return (bool)this.GetValue(PropertyGrid.SummaryCanAutoSizeProperty); }
            set { this.SetValue(PropertyGrid.SummaryCanAutoSizeProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DataTemplate"/> to use for the summary.
        /// </summary>
        public DataTemplate SummaryTemplate {
            get { return (DataTemplate)this.GetValue(PropertyGrid.SummaryTemplateProperty); }
            set { this.SetValue(PropertyGrid.SummaryTemplateProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DataTemplateSelector"/> to use for the summary.
        /// </summary>
        public DataTemplateSelector SummaryTemplateSelector {
            get { return (DataTemplateSelector)this.GetValue(PropertyGrid.SummaryTemplateSelectorProperty); }
            set { this.SetValue(PropertyGrid.SummaryTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// Gets or set the duration of the transition animation.
        /// </summary>
        public Duration SummaryTransitionDuration {
            get { return (Duration)this.GetValue(PropertyGrid.SummaryTransitionDurationProperty); }
            set { this.SetValue(PropertyGrid.SummaryTransitionDurationProperty, value); }
        }

        /// <summary>
        /// Gets or set the <see cref="TransitionSelector"/> to use when transitioning between summaries.
        /// </summary>
        public TransitionSelector SummaryTransitionSelector {
            get { return (TransitionSelector)this.GetValue(PropertyGrid.SummaryTransitionSelectorProperty); }
            set { this.SetValue(PropertyGrid.SummaryTransitionSelectorProperty, value); }
        }

        /// <summary>
        /// The collection that associates the focus element with the text composition event that sets focus to the element.
        /// </summary>
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures")]
        public static Dictionary<Type, Action<UIElement, TextCompositionEventArgs>> TextInputFocusDelegates { get; private set; }

        /// <summary>
        /// Gets or sets the <see cref="Style"/> to use for the primary property value content.
        /// </summary>
        public Style ValueCellContainerStyle {
            get { return (Style)this.GetValue(PropertyGrid.ValueCellContainerStyleProperty); }
            set { this.SetValue(PropertyGrid.ValueCellContainerStyleProperty, value); }
        }

        /// <summary>
        /// Gets or sets the <see cref="DataTemplateSelector"/> to use for the primary property value content.
        /// </summary>
        public DataTemplateSelector ValueTemplateSelector {
            get { return (DataTemplateSelector)this.GetValue(PropertyGrid.ValueTemplateSelectorProperty); }
            set { this.SetValue(PropertyGrid.ValueTemplateSelectorProperty, value); }
        }

        /// <summary>
        /// Handle a TextBox text input.
        /// </summary>
        private static void textBoxTextInput(UIElement element, TextCompositionEventArgs e) {
            // Make sure the element is a TextBox
            TextBox textBox = element as TextBox;
            if (textBox == null)
                return;

            // Make sure we can edit and it's enabled
            if (!textBox.IsReadOnly && textBox.IsEnabled) {
                textBox.Focus();
                textBox.SelectAll();
            }
        }

        /// <summary>
        /// Handle a ToggleButton text input.
        /// </summary>
        private static void toggleButtonTextInput(UIElement element, TextCompositionEventArgs e) {
            // Make sure the element is a ToggleButton
            System.Windows.Controls.Primitives.ToggleButton toggleButton = element as System.Windows.Controls.Primitives.ToggleButton;
            if (toggleButton == null)
                return;

            // Make sure it's enabled
            if (toggleButton.IsEnabled) {
                toggleButton.Focus();

                // If this is the shortcut key
                if ((e != null) && (SR.GetString(SRName.PropertyGridToggleExpanderWithShortcut) == e.Text)) {
                    e.Handled = true;

                    // Move to the next state
                    if (toggleButton.IsChecked == true)
                        toggleButton.IsChecked = !toggleButton.IsThreeState ? false : new bool?();
                    else
                        toggleButton.IsChecked = toggleButton.IsChecked.HasValue;
                }
            }
        }

        /// <summary>
        /// Just focus the element by default.
        /// </summary>
        private static void uiElementTextInput(UIElement element, TextCompositionEventArgs e) {
            if (element == null || !element.IsEnabled)
                return;

            element.Focus();
        }

        private struct UpdateItemsSourceData {
            public IDataFactory DataFactory;
            public DataFactoryOptions Options;
            public object[] SelectedObjects;
            public long Timestamp;
        }
    }
}
