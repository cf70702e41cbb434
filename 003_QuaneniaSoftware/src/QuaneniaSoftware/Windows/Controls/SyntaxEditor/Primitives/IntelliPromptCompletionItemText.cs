using System;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Media;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {

  /// <summary>
  /// An element used to render text for a completion item in an IntelliPrompt.
  /// </summary>
  [System.ComponentModel.DesignTimeVisible(false)]  // Hide from designers
  [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
  public class IntelliPromptCompletionItemText : FrameworkElement {

    /// <summary>
    /// Identifies the <see cref="Item" /> dependency property.
    /// </summary>
    public static readonly System.Windows.DependencyProperty ItemProperty;

    /// <summary>
    /// Initializes static members of the IntelliPromptCompletionItemText class.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1810:InitializeReferenceTypeStaticFieldsInline")]
    static IntelliPromptCompletionItemText() {
      // Register dependency properties
      ItemProperty = System.Windows.DependencyProperty.Register("Item", typeof(QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.ICompletionItem), typeof(IntelliPromptCompletionItemText), new System.Windows.FrameworkPropertyMetadata(null));

      // Override dependency property values
      System.Windows.UIElement.FocusableProperty.OverrideMetadata(typeof(IntelliPromptCompletionItemText), new System.Windows.FrameworkPropertyMetadata(false));
      IntelliPromptCompletionList.typedTextPropertyKey.OverrideMetadata(typeof(IntelliPromptCompletionItemText), new System.Windows.FrameworkPropertyMetadata(string.Empty, FrameworkPropertyMetadataOptions.AffectsRender));
    }

    /// <summary>
    /// Gets or sets the completion item to render.
    /// </summary>
    /// <value>The completion item to render.</value>
    public QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.ICompletionItem Item {
      get { return (QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.ICompletionItem)this.GetValue(ItemProperty); }
      set { this.SetValue(ItemProperty, value); }
    }

    /// <summary>
    /// Gets the size of the element measured from the specified available size, optionally rendering to a <see cref="DrawingContext" /> for performance.
    /// </summary>
    /// <param name="drawingContext">The <see cref="DrawingContext" /> to render to, or null to simply measure.</param>
    /// <returns>The size of the measured content.</returns>
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Globalization", "CA1303:Do not pass literals as localized parameters", MessageId = "QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.FormattedTextHelper.CreateFormattedText(System.Windows.UIElement,System.String,System.Globalization.CultureInfo,System.Windows.FlowDirection,System.Windows.Media.Typeface,System.Double,System.Windows.Media.Brush)")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA2204:Literals should be spelled correctly", MessageId = "Gg")]
    [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    private Size MeasureOrRender(DrawingContext drawingContext) {
      // Nothing to render when there is no render area
      if ((drawingContext != null) && ((this.RenderSize.Width == 0) || (this.RenderSize.Height == 0)))
        return Size.Empty;

      // Determine if item is selected or has partial selection
      var parentListBoxItem = VisualTreeHelperExtended.GetAncestor(this, typeof(System.Windows.Controls.ListBoxItem)) as ListBoxItem;
      var isSelected = (parentListBoxItem != null) && (parentListBoxItem.IsSelected) && (!IntelliPromptCompletionList.GetIsPartialSelection(parentListBoxItem));

      // Get the element's properties
      var typography = new Typeface(TextElement.GetFontFamily(this), TextElement.GetFontStyle(this), TextElement.GetFontWeight(this), TextElement.GetFontStretch(this));
      var emSize = TextElement.GetFontSize(this);
      var originX = 0.0;
      var originY = FormattedTextHelper.CreateFormattedText(this, "Gg", System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typography, emSize, Brushes.Black).Height;

      // Get the foreground brush and the brush used for matched text
      var foreground = TextElement.GetForeground(this);
      Brush matchedForeground;
      if (!isSelected) {
        matchedForeground = SystemColors.HighlightBrush;
      }
      else {
        var solidColorBrush = foreground as SolidColorBrush;
        if (solidColorBrush != null) {
          var mixedColor = QuaneniaSoftware.Windows.Media.UIColor.FromMix(solidColorBrush.Color, SystemColors.HighlightColor, 0.15);
          matchedForeground = BindingFactory.CreateBrush(new Color?(mixedColor.ToColor()));
        }
        else
          matchedForeground = foreground;
      }

      var item = this.Item;
      if ((item == null) || (string.IsNullOrEmpty(item.Text)))
        return new Size(originX, originY);

      // Highlight matched text
      if (drawingContext != null) {
        var session = IntelliPromptCompletionList.GetSession(this);
        if ((session != null) && (session.CanHighlightMatchedText) && 
          (((session.MatchOptions & CompletionMatchOptions.TargetsDisplayText) == CompletionMatchOptions.TargetsDisplayText) || (item.Text == item.AutoCompletePreText))) {
          var typedText = IntelliPromptCompletionList.GetTypedText(this);
          if (!string.IsNullOrEmpty(typedText)) {
            var matcherSet = session.ItemMatchers;
            if (matcherSet != null) {
              foreach (var matcher in matcherSet) {
                var rangeArray = matcher.GetHighlightedTextRanges(session, item, typedText);
                if (rangeArray != null) {
                  var drawOffset = 0;
                  foreach (var textRange in rangeArray) {
                    // Draw unmatched text
                    if (drawOffset < textRange.StartOffset) {
                      var drawText = FormattedTextHelper.CreateFormattedText(this, item.Text.Substring(drawOffset, textRange.StartOffset - drawOffset), System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typography, emSize, foreground);
                      drawingContext.DrawText(drawText, new Point(originX, 0));
                      originX += drawText.WidthIncludingTrailingWhitespace;
                    }

                    // Draw matched text
                    var boldDrawText = FormattedTextHelper.CreateFormattedText(this, item.Text.Substring(textRange.StartOffset, textRange.Length), System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typography, emSize, matchedForeground);
                    drawingContext.DrawText(boldDrawText, new Point(originX, 0));
                    originX += boldDrawText.WidthIncludingTrailingWhitespace;
                    drawOffset = textRange.EndOffset;
                  }

                  // Draw remaining unmatched text
                  if (drawOffset < item.Text.Length) {
                    var drawText = FormattedTextHelper.CreateFormattedText(this, item.Text.Substring(drawOffset), System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typography, emSize, foreground);
                    drawingContext.DrawText(drawText, new Point(originX, 0));
                    originX += drawText.WidthIncludingTrailingWhitespace;
                  }
                  var desiredSize = new Size(originX, originY);
                  return desiredSize;
                }
              }
            }
          }
        }
      }

      // Render the item text
      var itemDrawText = FormattedTextHelper.CreateFormattedText(this, item.Text, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typography, emSize, foreground);
      if (drawingContext != null)
        drawingContext.DrawText(itemDrawText, new Point(0, 0));
      originX = itemDrawText.WidthIncludingTrailingWhitespace;
      return new Size(originX, originY);
    }

    /// <summary>
    /// When overridden in a derived class, measures the size that this element requests and returns that size.
    /// </summary>
    /// <param name="availableSize">The available size that the parent element can give to the child element. Can be specified as infinity to indicate that the parent element will size to whatever content the child element requests during measurement.</param>
    /// <returns>The size that the element determines it needs during layout, based on its calculations of child element sizes.</returns>
    protected override Size MeasureOverride(Size availableSize) {
      return this.MeasureOrRender(null);
    }

    /// <summary>
    /// Called when rendering occurs.
    /// </summary>
    /// <param name="drawingContext">The <see cref="DrawingContext" /> to render to.</param>
    protected override void OnRender(DrawingContext drawingContext) {
      this.MeasureOrRender(drawingContext);
    }
  }

}
