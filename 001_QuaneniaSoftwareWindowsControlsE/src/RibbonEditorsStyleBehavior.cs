using System;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.Editors.Interop.Ribbon {
  /// <summary>
  /// Provides the ability to configure the default styling behavior of ribbon-compatible editor styles.
  /// </summary>
  public abstract class RibbonEditorsStyleBehavior {
    /// <summary>Identifies the ApplyRibbonCompatibleStyles dependency property.</summary>
    /// <remarks>Setting this property to true merges the <see cref="RibbonEditorsResourceDictionary"/> into the element's resources; setting it to false removes it.</remarks>
    public static readonly DependencyProperty ApplyRibbonCompatibleStylesProperty = DependencyProperty.RegisterAttached("ApplyRibbonCompatibleStyles", typeof(bool), typeof(RibbonEditorsStyleBehavior), new FrameworkPropertyMetadata(false, ApplyRibbonCompatibleStylesProperty_Changed));

    internal static readonly DependencyProperty RenderModeProperty = DependencyProperty.RegisterAttached("RenderMode", typeof(RenderMode), typeof(RibbonEditorsStyleBehavior), new FrameworkPropertyMetadata(RenderMode.None, FrameworkPropertyMetadataOptions.Inherits));

    static void ApplyRibbonCompatibleStylesProperty_Changed(DependencyObject d, DependencyPropertyChangedEventArgs e) {
      FrameworkElement frameworkElement = d as FrameworkElement;
      if (frameworkElement != null) {
        if ((bool)e.NewValue) {
          if (!frameworkElement.Resources.MergedDictionaries.Contains(RibbonEditorsResourceDictionary.Instance))
            frameworkElement.Resources.MergedDictionaries.Add(RibbonEditorsResourceDictionary.Instance);
        }
        else
          frameworkElement.Resources.MergedDictionaries.Remove(RibbonEditorsResourceDictionary.Instance);
      }
    }

    /// <summary>
    /// Returns the value of the ApplyRibbonCompatibleStyles property from the specified <see cref="UIElement"/>.
    /// </summary>
    /// <param name="obj"></param>
    /// <returns>The value of the ApplyRibbonCompatibleStyles property on the specified <b>UIElement</b>.</returns>
    /// <remarks>
    /// <para>You can use this method to obtain the value of the ApplyRibbonCompatibleStyles property.</para>
    /// </remarks>
    /// <exception cref="ArgumentNullException"><paramref name="obj"/> is null</exception>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
    public static bool GetApplyRibbonCompatibleStyles(UIElement obj) {
      if (obj == null)
        throw new ArgumentNullException("obj");
      return (bool)obj.GetValue(RibbonEditorsStyleBehavior.ApplyRibbonCompatibleStylesProperty);
    }

    /// <summary>
    /// Sets the value of the ApplyRibbonCompatibleStyles property on the specified <see cref="UIElement"/> to the specified value.
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="value">The new ApplyRibbonCompatibleStyles property value.</param>
    /// <remarks>
    /// <para>You can use this method to set the value of the ApplyRibbonCompatibleStyles property.</para>
    /// </remarks>
    /// <exception cref="ArgumentNullException"><paramref name="obj"/> is null</exception>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
    public static void SetApplyRibbonCompatibleStyles(UIElement obj, bool value) {
      if (obj == null)
        throw new ArgumentNullException("obj");
      obj.SetValue(RibbonEditorsStyleBehavior.ApplyRibbonCompatibleStylesProperty, value);
    }

    /// <summary>
    /// Returns the value of the RenderMode property from the specified <see cref="UIElement"/>.
    /// </summary>
    /// <param name="obj"></param>
    /// <returns>The value of the RenderMode property on the specified <b>UIElement</b>.</returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
    internal static RenderMode GetRenderMode(UIElement obj) {
      if (obj == null)
        throw new ArgumentNullException("obj");
      return (RenderMode)obj.GetValue(RenderModeProperty);
    }

    /// <summary>
    /// Sets the value of the RenderMode property on the specified <see cref="UIElement"/> to the specified value.
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="value">The new RenderMode property value.</param>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1011:ConsiderPassingBaseTypesAsParameters")]
    internal static void SetRenderMode(UIElement obj, RenderMode value) {
      if (obj == null)
        throw new ArgumentNullException("obj");
      obj.SetValue(RibbonEditorsStyleBehavior.RenderModeProperty, value);
    }
  }
}
