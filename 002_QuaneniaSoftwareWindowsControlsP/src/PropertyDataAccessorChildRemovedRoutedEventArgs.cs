using System.Windows;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {
  /// <summary>
  /// Provides command data for a <see cref="PropertyDataAccessor.ChildRemoved"/> event.
  /// </summary>
  public class PropertyDataAccessorChildRemovedRoutedEventArgs : PropertyDataAccessorRoutedEventArgs {
    // Members

    private IPropertyDataAccessor childPropertyDataAccessor;

    /// <summary>
    /// Initializes a new instance of the <see cref="PropertyDataAccessorChildRemovedRoutedEventArgs"/> class.
    /// </summary>
    /// <param name="propertyDataAccessor">The <see cref="PropertyDataAccessor"/> to which this event applies.</param>
    /// <param name="childPropertyDataAccessor">The child <see cref="IPropertyDataAccessor"/> that was removed from the <see cref="PropertyDataAccessor.ChildPropertyDataAccessors"/> collection.</param>
    public PropertyDataAccessorChildRemovedRoutedEventArgs(IPropertyDataAccessor propertyDataAccessor, IPropertyDataAccessor childPropertyDataAccessor)
      :this(null, propertyDataAccessor, childPropertyDataAccessor) {}

    /// <summary>
    /// Initializes a new instance of the <see cref="PropertyDataAccessorChildRemovedRoutedEventArgs"/> class.
    /// </summary>
    /// <param name="routedEvent">A <see cref="RoutedEvent"/> instance describing the event.</param>
    /// <param name="propertyDataAccessor">The <see cref="PropertyDataAccessor"/> to which this event applies.</param>
    /// <param name="childPropertyDataAccessor">The child <see cref="IPropertyDataAccessor"/> that was removed from the <see cref="PropertyDataAccessor.ChildPropertyDataAccessors"/> collection.</param>
    public PropertyDataAccessorChildRemovedRoutedEventArgs(RoutedEvent routedEvent, IPropertyDataAccessor propertyDataAccessor, IPropertyDataAccessor childPropertyDataAccessor)
      :this(routedEvent, propertyDataAccessor, childPropertyDataAccessor, null) {}

    /// <summary>
    /// Initializes a new instance of the <see cref="PropertyDataAccessorChildRemovedRoutedEventArgs"/> class.
    /// </summary>
    /// <param name="routedEvent">A <see cref="RoutedEvent"/> instance describing the event.</param>
    /// <param name="propertyDataAccessor">The <see cref="PropertyDataAccessor"/> to which this event applies.</param>
    /// <param name="childPropertyDataAccessor">The child <see cref="IPropertyDataAccessor"/> that was removed from the <see cref="PropertyDataAccessor.ChildPropertyDataAccessors"/> collection.</param>
    /// <param name="source">The tree node that created the event.</param>
    public PropertyDataAccessorChildRemovedRoutedEventArgs(RoutedEvent routedEvent, IPropertyDataAccessor propertyDataAccessor, IPropertyDataAccessor childPropertyDataAccessor, object source)
      :base(routedEvent, propertyDataAccessor, source) {
      // Set members
      this.ChildPropertyDataAccessor = childPropertyDataAccessor;
    }

    /// <summary>
    /// Gets the child <see cref="IPropertyDataAccessor"/> that was removed from the <see cref="PropertyDataAccessor.ChildPropertyDataAccessors"/> collection.
    /// </summary>
    public IPropertyDataAccessor ChildPropertyDataAccessor {
      get { return childPropertyDataAccessor; }
      private set { childPropertyDataAccessor = value; }
    }
  }
}
