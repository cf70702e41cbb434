using System.Windows;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {
  /// <summary>
  /// Provides command data for a <see cref="PropertyDataAccessor.ChildAdded"/> event.
  /// </summary>
  public class PropertyDataAccessorChildAddedRoutedEventArgs : PropertyDataAccessorRoutedEventArgs {
    // Members

    private object item;

    /// <summary>
    /// Initializes a new instance of the <see cref="PropertyDataAccessorChildAddedRoutedEventArgs"/> class.
    /// </summary>
    /// <param name="propertyDataAccessor">The <see cref="PropertyDataAccessor"/> to which this event applies.</param>
    /// <param name="item">The item that was added to the <see cref="PropertyDataAccessor.ChildPropertyDataAccessors"/> collection.</param>
    public PropertyDataAccessorChildAddedRoutedEventArgs(IPropertyDataAccessor propertyDataAccessor, object item)
      :this(null, propertyDataAccessor, item) {}

    /// <summary>
    /// Initializes a new instance of the <see cref="PropertyDataAccessorChildAddedRoutedEventArgs"/> class.
    /// </summary>
    /// <param name="routedEvent">A <see cref="RoutedEvent"/> instance describing the event.</param>
    /// <param name="propertyDataAccessor">The <see cref="PropertyDataAccessor"/> to which this event applies.</param>
    /// <param name="item">The item that was added to the <see cref="PropertyDataAccessor.ChildPropertyDataAccessors"/> collection.</param>
    public PropertyDataAccessorChildAddedRoutedEventArgs(RoutedEvent routedEvent, IPropertyDataAccessor propertyDataAccessor, object item)
      :this(routedEvent, propertyDataAccessor, item, null) {}

    /// <summary>
    /// Initializes a new instance of the <see cref="PropertyDataAccessorChildAddedRoutedEventArgs"/> class.
    /// </summary>
    /// <param name="routedEvent">A <see cref="RoutedEvent"/> instance describing the event.</param>
    /// <param name="propertyDataAccessor">The <see cref="PropertyDataAccessor"/> to which this event applies.</param>
    /// <param name="item">The item that was added to the <see cref="PropertyDataAccessor.ChildPropertyDataAccessors"/> collection.</param>
    /// <param name="source">The tree node that created the event.</param>
    public PropertyDataAccessorChildAddedRoutedEventArgs(RoutedEvent routedEvent, IPropertyDataAccessor propertyDataAccessor, object item, object source)
      :base(routedEvent, propertyDataAccessor, source) {
      // Set members
      this.Item = item;
    }

    /// <summary>
    /// Gets the item that was added to the <see cref="PropertyDataAccessor.ChildPropertyDataAccessors"/> collection.
    /// </summary>
    public object Item {
      get { return item; }
      private set { item = value; }
    }
  }
}
