using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

#region PrefixCompletionItemMatcher

/// <summary>Matches items based on a normal startswith way of typing.</summary>
internal class PrefixCompletionItemMatcher : CompletionItemMatcherBase {
  /// <summary>Gets the unique key for this <see cref="ICompletionItemMatcher"/>.</summary>
  public override string Key { get { return "StartsWith"; } }

  /// <summary>Selects the first item whose text starts with the typed text, shortened one character at a time.</summary>
  /// <param name="session">The <see cref="ICompletionSession"/>.</param>
  /// <param name="items">The <see cref="CompletionItemCollection"/> containing all items.</param>
  /// <param name="text">The text by which to match.</param>
  /// <param name="uniqueFullMatchOnly">Whether only unique full matches should be selected.</param>
  public override CompletionSelection Match(ICompletionSession session, System.Collections.IEnumerable items, string text, bool uniqueFullMatchOnly) {
    if (uniqueFullMatchOnly)
      return null;
    if (session == null)
      throw new ArgumentNullException("session");
    if (items == null)
      throw new ArgumentNullException("items");
    if (text == null)
      throw new ArgumentNullException("text");

    var ignoreHiddenTextAffectsOnly = (session.MatchOptions & CompletionMatchOptions.TargetsDisplayText) == CompletionMatchOptions.TargetsDisplayText;
    int textLength = text.Length;

    ICompletionItem fullMatchedItem = null;
    while (fullMatchedItem == null && textLength > 1) {
      text = text.Substring(0, text.Length - 1);
      textLength = text.Length;

      foreach (ICompletionItem item in items) {
        var preText = (ignoreHiddenTextAffectsOnly ? item.Text : item.AutoCompletePreText ?? item.Text) ?? string.Empty;

        if (string.Compare(text, 0, preText, 0, textLength, StringComparison.OrdinalIgnoreCase) != 0)
          continue;

        fullMatchedItem = item;
        break;
      }
    }

    if (fullMatchedItem != null)
      return new CompletionSelection(fullMatchedItem, CompletionSelectionState.Partial);

    return null;
  }
}
#endregion
