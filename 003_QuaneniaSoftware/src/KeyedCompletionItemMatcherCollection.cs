using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

/// <summary>Represents a default implementation for a keyed collection of IntelliPrompt completion item matchers.</summary>
internal class KeyedCompletionItemMatcherCollection : KeyedObservableCollection<ICompletionItemMatcher>, ICompletionItemMatcherCollection {
}
