using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using System;
using System.Diagnostics.CodeAnalysis;
namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
    /// <summary>
    /// An action that requests auto-completion IntelliPrompt.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
    public class RequestIntelliPromptAutoCompleteAction : EditActionBase
    {
        /// <summary>
        /// Returns a value indicating whether the action can be executed based on a specific context.
        /// </summary>
        /// <param name="view">The target view to perform the action on.</param>
        /// <returns><c>true</c> if the action can be performed; otherwise, <c>false</c>.</returns>
        /// <remarks>
        /// This method will not change the state of the control.  However, it may query the document model.
        /// </remarks>
        public override bool CanExecute(IEditorView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            var language = view.SyntaxEditor.Document.Language;
            if (language == null)
                return false;

            var completionProviders = view.SyntaxEditor.GetServices<ICompletionProvider>(false);
            if (completionProviders == null)
                return false;

            return (completionProviders.Count > 0);
        }

        /// <summary>
        /// Executes the action.
        /// </summary>
        /// <param name="view">The target view to perform the action on.</param>
        public override void Execute(IEditorView view)
        {
            if (view == null)
                throw new ArgumentNullException("view");

            var language = view.SyntaxEditor.Document.Language;
            if (language == null)
                return;

            view.Activate();

            // Try to request a completion session if it's available
            var completionProviders = view.SyntaxEditor.GetServices<ICompletionProvider>(true);
            foreach (var completionProvider in completionProviders)
            {
                if (completionProvider.RequestSession(view, true))
                    break;
            }
        }
    }
}
