namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
    using System;
    using System.Windows;

    /// <summary>
    /// Represents an action performed by an <see cref="IEditorView"/> or other object in response to a <see cref="SyntaxEditor.EditActionInvoked"/> event.
    /// </summary>
    public class RedoAction : EditActionBase {
    
        /// <summary>
        /// Returns a value indicating whether the edit action can be executed in the current state.
        /// </summary>
        /// <param name="view">The <see cref="IEditorView"/> instance invoking the action.</param>
        /// <returns>
        /// <c>true</c> if the action can be executed in the current state; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanExecute(IEditorView view) {
            if (view == null) throw new ArgumentNullException("view");
            return ((view.SyntaxEditor.Document as ITextDocument).UndoHistory.CanRedo && (!((view.SyntaxEditor.Document as ITextDocument).IsReadOnly)));
        }

        /// <summary>
        /// Executes the edit action.
        /// </summary>
        /// <param name="view">The <see cref="IEditorView"/> instance invoking the action.</param>
        public override void Execute(IEditorView view) {
            if (view == null) throw new ArgumentNullException("view");
            if ((view.SyntaxEditor.Document as ITextDocument).IsReadOnly)
                return;
            (view.SyntaxEditor.Document as ITextDocument).UndoHistory.Redo();
        }
    }
}
