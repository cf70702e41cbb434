using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {
	using System.Diagnostics.CodeAnalysis;

    /// <summary>
    /// Represents the action for requesting an IntelliPrompt parameter info session.
    /// </summary>
	[SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Intelli")]
    public class RequestIntelliPromptParameterInfoSessionAction : EditActionBase {

        /// <summary>
        /// Executes the single editor action.
        /// </summary>
        /// <param name="view">An <see cref="IEditorView"/> interface.</param>
        public override void Execute(IEditorView view) { }

    }

}
