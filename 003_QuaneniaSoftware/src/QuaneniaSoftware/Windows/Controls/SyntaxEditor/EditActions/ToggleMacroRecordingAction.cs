namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {
    using System;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
    using System.Windows;

    /// <summary>
    /// Represents an action performed by an <see cref="IEditorView"/> or other object in response to a <see cref="SyntaxEditor.EditActionInvoked"/> event.
    /// </summary>
    public class ToggleMacroRecordingAction : EditActionBase {
    
        /// <summary>
        /// Gets a value indicating whether an <see cref="IEditActionCommand"/> can be recorded in a <see cref="MacroAction"/>.
        /// </summary>
        public override bool CanRecordInMacro {
            get { return false; }
        }

        /// <summary>
        /// Executes the edit action.
        /// </summary>
        /// <param name="view">The <see cref="IEditorView"/> instance invoking the action.</param>
        public override void Execute(IEditorView view) {
            if (view == null) throw new ArgumentNullException("view");
            if (view.SyntaxEditor.MacroRecording.State == MacroRecordingState.Stopped)
                view.SyntaxEditor.MacroRecording.Record();
            else
                view.SyntaxEditor.MacroRecording.Stop();
        }
    }
}
