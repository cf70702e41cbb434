using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text.RegularExpressions;
using QuaneniaSoftware.Properties;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
  /// <summary>Provides a default, base implementation of an <see cref="ICompletionItemMatcher"/>.</summary>
  public abstract class RegexCompletionItemMatcherBase : CompletionItemMatcherBase {
    #region Private Members

    internal Regex CompiledPattern;
    internal string CachedText;
    #endregion

    #region Abstract Members

    /// <summary>Gets the regex.</summary>
    /// <param name="text">The text.</param>
    /// <returns>A <see cref="T:Regex"/>.</returns>
    protected abstract Regex GetRegex(string text);

    /// <summary>Gets the highlighted text ranges in the display text using the regular expression.</summary>
    /// <param name="session">The <see cref="ICompletionSession"/>.</param>
    /// <param name="item">The <see cref="ICompletionItem"/>.</param>
    /// <param name="text">The text.</param>
    public override IEnumerable<TextRange> GetHighlightedTextRanges(ICompletionSession session, ICompletionItem item, string text) {
      if (session == null)
        throw new ArgumentNullException("session");
      if (item == null)
        throw new ArgumentNullException("item");
      if (text == null)
        throw new ArgumentNullException("text");

      var displayText = item.Text ?? string.Empty;

      // Cache the regex since it could take a while to build (i.e. build regex only when the typed text changes)
      if (text != CachedText) {
        CompiledPattern = this.GetRegex(text);
        CachedText = text;
      }

      var regex = CompiledPattern;
      if (regex == null)
        return null;

      var match = regex.Match(displayText);
      if (match.Groups.Count > 1) {
        var highlightRanges = new List<TextRange>();
        for (int i = 1; i < match.Groups.Count; i++)
          highlightRanges.Add(TextRange.FromSpan(match.Groups[i].Index, match.Groups[i].Length));
        return highlightRanges;
      }
      else
        return null;
    }
    #endregion
    #region Overrides

    /// <summary>Determines the <see cref="ICompletionItem"/> that best matches the specified text.</summary>
    /// <param name="session">The <see cref="ICompletionSession"/>.</param>
    /// <param name="items">The items to match against.</param>
    /// <param name="text">The text by which to match.</param>
    /// <param name="uniqueFullMatchOnly">Whether only unique full matches should be selected.</param>
    /// <returns>
    /// 	A <see cref="CompletionSelection"/> or <c>null</c> if no item matched the specified text sufficiently.
    /// </returns>
    public override CompletionSelection Match(ICompletionSession session, IEnumerable items, string text, bool uniqueFullMatchOnly) {
      if (session == null)
        throw new ArgumentNullException("session");
      if (items == null)
        throw new ArgumentNullException("items");
      if (text == null)
        throw new ArgumentNullException("text");

      // Cache the regex since it could take a while to build (i.e. build regex only when the typed text changes)
      if (text != CachedText) {
        CompiledPattern = this.GetRegex(text);
        CachedText = text;
      }

      var regex = CompiledPattern;
      if (regex == null)
        return null;

      bool ignoreHiddenTextAffectsOnly = (session.MatchOptions & CompletionMatchOptions.TargetsDisplayText) == CompletionMatchOptions.TargetsDisplayText;

      ICompletionItem fullMatchedItem = null;
      bool checkForUniqueness = false;
      foreach (ICompletionItem item in items) {
        string preText = (ignoreHiddenTextAffectsOnly ? item.Text : item.AutoCompletePreText ?? item.Text) ?? string.Empty;
        if (!regex.IsMatch(preText))
          continue;

        if (checkForUniqueness)
          return new CompletionSelection(fullMatchedItem, CompletionSelectionState.Partial);

        fullMatchedItem = item;
        checkForUniqueness = uniqueFullMatchOnly;
        if (!checkForUniqueness)
          break;
      }

      if (fullMatchedItem != null)
        return new CompletionSelection(fullMatchedItem, CompletionSelectionState.Full);

      return null;
    }
    #endregion
  }
}
