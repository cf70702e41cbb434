using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Primitives = QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;

/// <summary>
/// Represents the method called when determining if an item should be included in a completion list.
/// </summary>
/// <param name="session">The session currently displayed.</param>
/// <param name="item">The item to test if it should be included in a completion list.</param>
/// <returns>
/// <c>true</c> if the item should be included; otherwise, <c>false</c>.
/// </returns>
/// <remarks>
/// <para>Filter predicates are used by specific providers to ensure only certain items are included in their result.</para>
/// </remarks>
public delegate bool CompletionFilterPredicate(ICompletionSession session, ICompletionItem item);
