using System.Collections;
using System.Collections.Generic;
using QuaneniaSoftware.Properties;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
  /// <summary>Provides a default, base implementation of an <see cref="ICompletionItemMatcher"/>.</summary>
  public abstract class CompletionItemMatcherBase : ICompletionItemMatcher {
    #region Abstract Members

    /// <summary>Gets the unique key for this matcher.</summary>
    public abstract string Key { get; }

    /// <summary>Determines the <see cref="ICompletionItem"/> that best matches the specified text.</summary>
    /// <param name="session">The <see cref="ICompletionSession"/>.</param>
    /// <param name="items">The items to match against.</param>
    /// <param name="text">The text by which to match.</param>
    /// <param name="uniqueFullMatchOnly">Whether only unique full matches should be selected.</param>
    /// <returns>
    /// 	A <see cref="CompletionSelection"/> or <c>null</c> if no item matched the specified text sufficiently.
    /// </returns>
    public abstract CompletionSelection Match(ICompletionSession session, IEnumerable items, string text, bool uniqueFullMatchOnly);
    #endregion

    #region Virtual Members

    /// <summary>Gets the highlighted text ranges in the display text using the regular expression.</summary>
    /// <param name="session">The <see cref="ICompletionSession"/>.</param>
    /// <param name="item">The <see cref="ICompletionItem"/>.</param>
    /// <param name="text">The text.</param>
    /// <returns>An <see cref="IEnumerable"/> of <see cref="TextRange"/> instances.</returns>
    /// <remarks>The default implementation always returns <c>null</c>.</remarks>
    public virtual IEnumerable<TextRange> GetHighlightedTextRanges(ICompletionSession session, ICompletionItem item, string text) { return null; }
    #endregion
  }
}
