using System.Windows;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid {
  /// <summary>
  /// Provides command data for a <see cref="PropertyDataAccessor.Changing"/> event.
  /// </summary>
  public class PropertyDataAccessorChangingRoutedEventArgs : PropertyDataAccessorRoutedEventArgs {
    // Members

    private bool isRawValueString;
    private object rawValue;

    /// <summary>
    /// Initializes a new instance of the <see cref="PropertyDataAccessorChangingRoutedEventArgs"/> class.
    /// </summary>
    /// <param name="propertyDataAccessor">The <see cref="PropertyDataAccessor"/> to which this event applies.</param>
    /// <param name="rawValue">The raw value to use for the changed value.</param>
    /// <param name="isRawValueString">A value indicating if the <paramref name="rawValue"/> is a string value.</param>
    public PropertyDataAccessorChangingRoutedEventArgs(IPropertyDataAccessor propertyDataAccessor, object rawValue, bool isRawValueString)
      :this(null, propertyDataAccessor, rawValue, isRawValueString) {}

    /// <summary>
    /// Initializes a new instance of the <see cref="PropertyDataAccessorChangingRoutedEventArgs"/> class.
    /// </summary>
    /// <param name="routedEvent">A <see cref="RoutedEvent"/> instance describing the event.</param>
    /// <param name="propertyDataAccessor">The <see cref="PropertyDataAccessor"/> to which this event applies.</param>
    /// <param name="rawValue">The raw value to use for the changed value.</param>
    /// <param name="isRawValueString">A value indicating if the <paramref name="rawValue"/> is a string value.</param>
    public PropertyDataAccessorChangingRoutedEventArgs(RoutedEvent routedEvent, IPropertyDataAccessor propertyDataAccessor, object rawValue, bool isRawValueString)
      :this(routedEvent, propertyDataAccessor, rawValue, isRawValueString, null) {}

    /// <summary>
    /// Initializes a new instance of the <see cref="PropertyDataAccessorChangingRoutedEventArgs"/> class.
    /// </summary>
    /// <param name="routedEvent">A <see cref="RoutedEvent"/> instance describing the event.</param>
    /// <param name="propertyDataAccessor">The <see cref="PropertyDataAccessor"/> to which this event applies.</param>
    /// <param name="rawValue">The raw value to use for the changed value.</param>
    /// <param name="isRawValueString">A value indicating if the <paramref name="rawValue"/> is a string value.</param>
    /// <param name="source">The tree node that created the event.</param>
    public PropertyDataAccessorChangingRoutedEventArgs(RoutedEvent routedEvent, IPropertyDataAccessor propertyDataAccessor, object rawValue, bool isRawValueString, object source)
      :base(routedEvent, propertyDataAccessor, source) {
      // Set members
      this.RawValue = rawValue;
      this.IsRawValueString = isRawValueString;
    }

    /// <summary>
    /// Gets a value indicating whether the value of the <see cref="RawValue"/> property is a string value.
    /// </summary>
    public bool IsRawValueString {
      get { return isRawValueString; }
      private set { isRawValueString = value; }
    }

    /// <summary>
    /// Gets the raw value being used for the changed value.
    /// </summary>
    public object RawValue {
      get { return rawValue; }
      private set { rawValue = value; }
    }
  }
}
