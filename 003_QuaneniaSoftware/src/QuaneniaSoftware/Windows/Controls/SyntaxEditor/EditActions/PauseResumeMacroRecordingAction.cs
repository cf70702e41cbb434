namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {
	using System;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

	/// <summary>
	/// Represents the action to pause or resume macro recording.
	/// </summary>
	public class PauseResumeMacroRecordingAction : EditActionBase {

		/// <summary>
		/// Returns a value indicating whether the action can be executed at the specified view.
		/// </summary>
		/// <param name="view">An <see cref="IEditorView"/> interface.</param>
		/// <returns>
		/// <c>True</c> if the action can be executed at the specified view; otherwise, <c>false</c>.
		/// </returns>
		public override bool CanExecute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");
			switch (view.SyntaxEditor.MacroRecording.State) {
				case MacroRecordingState.Recording:
				case MacroRecordingState.Paused:
					return true;
				default:
					return false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether the action can record in a macro.
		/// </summary>
		/// <value>
		/// <c>True</c> if the action can record in a macro; otherwise, <c>false</c>.
		/// </value>
		/// <remarks>This property exists to make sure the recording mechanism itself is not recorded and the action is not played when running a macro.</remarks>
		public override bool CanRecordInMacro {
			get {
				return false;
			}
		}

		/// <summary>
		/// Executes the single editor action.
		/// </summary>
		/// <param name="view">An <see cref="IEditorView"/> interface.</param>
		public override void Execute(IEditorView view) {
			if (view == null) throw new ArgumentNullException("view");
			switch (view.SyntaxEditor.MacroRecording.State) {
				case MacroRecordingState.Recording:
					view.SyntaxEditor.MacroRecording.Pause();
					break;
				case MacroRecordingState.Paused:
					view.SyntaxEditor.MacroRecording.Resume();
					break;
			}
		}
	}

}
