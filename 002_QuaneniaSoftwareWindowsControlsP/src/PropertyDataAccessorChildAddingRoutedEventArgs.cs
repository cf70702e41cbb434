using System.Windows;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {
  /// <summary>
  /// Provides command data for a <see cref="PropertyDataAccessor.ChildAdding"/> event.
  /// </summary>
  public class PropertyDataAccessorChildAddingRoutedEventArgs : CancelPropertyDataAccessorRoutedEventArgs {
    // Members

    private object item;

    /// <summary>
    /// Initializes a new instance of the <see cref="PropertyDataAccessorChildAddingRoutedEventArgs"/> class.
    /// </summary>
    /// <param name="propertyDataAccessor">The <see cref="PropertyDataAccessor"/> to which this event applies.</param>
    /// <param name="item">The item that is being added to the <see cref="PropertyDataAccessor.ChildPropertyDataAccessors"/> collection.</param>
    public PropertyDataAccessorChildAddingRoutedEventArgs(IPropertyDataAccessor propertyDataAccessor, object item)
      :this(null, propertyDataAccessor, item) {}

    /// <summary>
    /// Initializes a new instance of the <see cref="PropertyDataAccessorChildAddingRoutedEventArgs"/> class.
    /// </summary>
    /// <param name="routedEvent">A <see cref="RoutedEvent"/> instance describing the event.</param>
    /// <param name="propertyDataAccessor">The <see cref="PropertyDataAccessor"/> to which this event applies.</param>
    /// <param name="item">The item that is being added to the <see cref="PropertyDataAccessor.ChildPropertyDataAccessors"/> collection.</param>
    public PropertyDataAccessorChildAddingRoutedEventArgs(RoutedEvent routedEvent, IPropertyDataAccessor propertyDataAccessor, object item)
      :this(routedEvent, propertyDataAccessor, item, null) {}

    /// <summary>
    /// Initializes a new instance of the <see cref="PropertyDataAccessorChildAddingRoutedEventArgs"/> class.
    /// </summary>
    /// <param name="routedEvent">A <see cref="RoutedEvent"/> instance describing the event.</param>
    /// <param name="propertyDataAccessor">The <see cref="PropertyDataAccessor"/> to which this event applies.</param>
    /// <param name="item">The item that is being added to the <see cref="PropertyDataAccessor.ChildPropertyDataAccessors"/> collection.</param>
    /// <param name="source">The tree node that created the event.</param>
    public PropertyDataAccessorChildAddingRoutedEventArgs(RoutedEvent routedEvent, IPropertyDataAccessor propertyDataAccessor, object item, object source)
      :base(routedEvent, propertyDataAccessor, source) {
      // Set members
      this.Item = item;
    }
    
    /// <summary>
    /// Gets or sets the item that is being added to the <see cref="PropertyDataAccessor.ChildPropertyDataAccessors"/> collection.
    /// </summary>
    public object Item {
      get { return item; }
      set { item = value; }
    }
  }
}
