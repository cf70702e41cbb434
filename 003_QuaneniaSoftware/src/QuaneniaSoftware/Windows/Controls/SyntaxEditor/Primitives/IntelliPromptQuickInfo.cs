using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Automation;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Input;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
  /// <summary>
  /// Represents an element to display quick information.
  /// </summary>
  [System.ComponentModel.DesignTimeVisible(false)]  // Hide from designers
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
  public class IntelliPromptQuickInfo : System.Windows.Controls.Control {

    /// <summary>
    /// Initializes static members of the IntelliPromptQuickInfo class.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
    static IntelliPromptQuickInfo() {
      // Override dependency property values
      System.Windows.Controls.Control.IsTabStopProperty.OverrideMetadata(typeof(IntelliPromptQuickInfo), new System.Windows.FrameworkPropertyMetadata(false));
      System.Windows.Input.FocusManager.IsFocusScopeProperty.OverrideMetadata(typeof(IntelliPromptQuickInfo), new System.Windows.FrameworkPropertyMetadata(true));
      System.Windows.FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(IntelliPromptQuickInfo), new System.Windows.FrameworkPropertyMetadata(typeof(IntelliPromptQuickInfo)));
      System.Windows.UIElement.FocusableProperty.OverrideMetadata(typeof(IntelliPromptQuickInfo), new System.Windows.FrameworkPropertyMetadata(false));
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="IntelliPromptQuickInfo" /> class.
    /// </summary>
    /// <param name="session">The <see cref="IQuickInfoSession" /> that owns this element.</param>
    public IntelliPromptQuickInfo(IQuickInfoSession session) {
      if (session == null)
        throw new System.ArgumentNullException("session");

      this.Session = session;
    }

    /// <summary>
    /// Called when a <see cref="E:System.Windows.UIElement.PreviewMouseUp" /> routed event occurs on this <see cref="T:System.Windows.UIElement" />.
    /// </summary>
    /// <param name="e">The event args.</param>
    protected override void OnPreviewMouseUp(System.Windows.Input.MouseButtonEventArgs e) {
      base.OnPreviewMouseUp(e);

      // Return focus to the view
      if (this.IsKeyboardFocusWithin) {
        if (this.Session.View != null)
          this.Session.View.Focus();
      }
    }

    /// <summary>
    /// Gets the owning <see cref="IQuickInfoSession" /> object.
    /// </summary>
    /// <value>The owning <see cref="IQuickInfoSession" /> object.</value>
    public IQuickInfoSession Session { get; private set; }
  }

}
