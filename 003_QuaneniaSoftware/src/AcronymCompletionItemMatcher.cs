using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

#region AcronymCompletionItemMatcher

/// <summary>Matches items based on a common acronyms way of typing (i.e. CapLetters).</summary>
internal class AcronymCompletionItemMatcher : RegexCompletionItemMatcherBase {
  /// <summary>Gets the unique key for this <see cref="ICompletionItemMatcher"/>.</summary>
  public override string Key { get { return "Acronyms"; } }

  /// <summary>Gets the highlighted text ranges in the display text using the regular expression.</summary>
  /// <param name="session">The <see cref="ICompletionSession"/>.</param>
  /// <param name="item">The <see cref="ICompletionItem"/>.</param>
  /// <param name="text">The text.</param>
  public override IEnumerable<TextRange> GetHighlightedTextRanges(ICompletionSession session, ICompletionItem item, string text) {
    if (session == null)
      return null;
    if ((session.MatchOptions & CompletionMatchOptions.UseAcronyms) != CompletionMatchOptions.UseAcronyms)
      return null;
    return base.GetHighlightedTextRanges(session, item, text);
  }

  /// <summary>Gets the regular expression to use in updating the matched items.</summary>
  /// <param name="text">The text.</param>
  /// <returns>A <see cref="T:Regex"/>.</returns>
  protected override Regex GetRegex(string text) {
    if (string.IsNullOrEmpty(text))
      return null;

    text = text.ToUpperInvariant();

    var sb = new StringBuilder();
    if (!char.IsLetter(text[0]))
      sb.Append(@"\b" + Regex.Escape(text[0].ToString()) + @"(\w+)");
    else
      sb.Append(@"\b([" + Regex.Escape(char.ToLowerInvariant(text[0]).ToString()) + Regex.Escape(char.ToUpperInvariant(text[0]).ToString()) + @"])");
    for (int i = 1; i < text.Length; i++) {
      sb.Append(@"(\w+)");
      sb.Append(@"(" + Regex.Escape(text[i].ToString()) + @")");
    }
    return new Regex(sb.ToString(), RegexOptions.Singleline);
  }

  /// <summary>Performs the update using Regex item matching.</summary>
  /// <param name="session">The <see cref="ICompletionSession"/>.</param>
  /// <param name="items">The <see cref="CompletionItemCollection"/> containing all items.</param>
  /// <param name="text">The text by which to match.</param>
  /// <param name="uniqueFullMatchOnly">Whether only unique full matches should be selected.</param>
  public override CompletionSelection Match(ICompletionSession session, System.Collections.IEnumerable items, string text, bool uniqueFullMatchOnly) {
    if (session == null)
      return null;
    if ((session.MatchOptions & CompletionMatchOptions.UseAcronyms) != CompletionMatchOptions.UseAcronyms)
      return null;
    return base.Match(session, items, text, uniqueFullMatchOnly);
  }
}
#endregion
