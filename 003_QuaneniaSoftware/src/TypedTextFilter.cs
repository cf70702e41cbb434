using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

#region TypedTextFilter

/// <summary>Filters display list items for a <see cref="ICompletionSession"/>.</summary>
internal class TypedTextFilter : ICompletionFilter {
  /// <summary>Initializes a new instance of the <see cref="TypedTextFilter"/> class.</summary>
  public TypedTextFilter() {
    this.IsActive = true;
  }

  /// <summary>Gets or sets a value indicating whether the filter is currently active.</summary>
  /// <value>
  ///   <c>true</c> if the filter is currently active; otherwise, <c>false</c>.
  /// </value>
  public bool IsActive { get { return true; } set { } }

  /// <summary>Gets the unique key for this filter.</summary>
  public string Key { get { return "Text"; } }

  /// <summary>Determines whether the specified item should be filtered out of the display list.</summary>
  /// <param name="session">The <see cref="ICompletionSession"/>.</param>
  /// <param name="item">The <see cref="ICompletionItem"/> to check.</param>
  /// <returns>
  ///   <c>true</c> if no item matcher accepts the item for the typed text; otherwise, <c>false</c>.
  /// </returns>
  public bool Filter(ICompletionSession session, ICompletionItem item) {
    if (session == null)
      return false;
    if (item == null)
      return false;
    var typedText = session.TypedText;
    if (string.IsNullOrEmpty(typedText))
      return false;

    var itemMatchers = session.ItemMatchers;
    if (itemMatchers == null)
      return false;

    foreach (var itemMatcher in itemMatchers)
      if (itemMatcher.Match(session, new ICompletionItem[] { item }, typedText, true) != null)
        return false;

    return true;
  }
}
#endregion
