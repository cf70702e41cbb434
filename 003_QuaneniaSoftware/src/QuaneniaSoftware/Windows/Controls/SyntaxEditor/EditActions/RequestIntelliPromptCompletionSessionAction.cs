using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using System.Diagnostics.CodeAnalysis;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

    /// <summary>
    /// Represents the action for requesting an IntelliPrompt completion session.
    /// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
    public class RequestIntelliPromptCompletionSessionAction : EditActionBase {

        /// <summary>
        /// Returns a value indicating whether the action can be executed at the specified view.
        /// </summary>
        /// <param name="view">An <see cref="IEditorView"/> interface.</param>
        /// <returns>
        /// True if the action can be executed at the specified view; otherwise, false.
        /// </returns>
        public override bool CanExecute(IEditorView view) {
            if (view == null) throw new ArgumentNullException("view");

            // Return false if there is no language
            ISyntaxLanguage language = view.SyntaxEditor.Document.Language;
            if (language == null) return false;

            // Return false if there are no registered completion providers
            var completionProviders = view.SyntaxEditor.GetServices<ICompletionProvider>(false);
            if (completionProviders == null) return false;
            return (completionProviders.Count > 0);
        }

        /// <summary>
        /// Executes the single editor action.
        /// </summary>
        /// <param name="view">An <see cref="IEditorView"/> interface.</param>
        public override void Execute(IEditorView view) {
            if (view == null) throw new ArgumentNullException("view");

            // Get the syntax language
            ISyntaxLanguage language = view.SyntaxEditor.Document.Language;
            if (language == null) return;

            // Activate the view
            view.Activate();

            // Get all the services
            var completionProviders = view.SyntaxEditor.GetServices<ICompletionProvider>(true);

            // Ask each completion provider if it will create a session
            foreach (ICompletionProvider provider in completionProviders) {
                if (provider.RequestSession(view, false)) break;
            }
        }

    }

}
