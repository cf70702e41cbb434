using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using System;
using System.Diagnostics.CodeAnalysis;
namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions
{
    /// <summary>
    /// An action that shows a quick info window.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
    public class RequestIntelliPromptQuickInfoSessionAction : EditActionBase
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

            var quickInfoProviders = view.SyntaxEditor.GetServices<IQuickInfoProvider>(false);
            if (quickInfoProviders == null)
                return false;

            return (quickInfoProviders.Count > 0);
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

            // Try to request quick info if it's available
            var quickInfoProviders = view.SyntaxEditor.GetServices<IQuickInfoProvider>(true);
            foreach (var quickInfoProvider in quickInfoProviders) {
                var context = quickInfoProvider.GetContext(view, view.Selection.EndOffset);
                if ((context != null) && (quickInfoProvider.RequestSession(view, context, false)))
                    break;
            }
        }
    }
}
