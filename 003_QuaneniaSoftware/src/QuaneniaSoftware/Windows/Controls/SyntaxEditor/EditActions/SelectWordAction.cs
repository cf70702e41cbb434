using System;
using Helper = QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.Helper;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {

	#region SelectWordAction

	/// <summary>
	/// Provides the "select word" action.
	/// </summary>
	public class SelectWordAction : QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditActionBase {

		/// <summary>
		/// Executes the event response method.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException(global::Module.a("", 4));

			// Ensure continuous stream selection mode is valid
			if (!view.SyntaxEditor.IsSelectionModeAllowed(SelectionModes.ContinuousStream))
				return;

			// Update the selection
			view.Selection.SelectRange(view.GetCurrentWordTextRange());
		}
	}

	#endregion

	#region SelectAllAction

	/// <summary>
	/// Provides the "select all" action.
	/// </summary>
	public class SelectAllAction : QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditActionBase {

		/// <summary>
		/// Executes the event response method.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException(global::Module.a("", 11));

			// Ensure continuous stream selection mode is valid
			if (!view.SyntaxEditor.IsSelectionModeAllowed(SelectionModes.ContinuousStream))
				return;

			// Only scroll to the caret if the editor is configured to do so on select all
			view.ScrollToCaretOnSelectionChange = view.SyntaxEditor.ScrollToCaretOnSelectAll;
			try {
				view.Selection.SelectRange(0, view.CurrentSnapshot.Length, SelectionModes.ContinuousStream);
			}
			finally {
				// Re-enable auto-scrolling
				view.ScrollToCaretOnSelectionChange = true;
			}
		}
	}

	#endregion

	#region SelectDownAction

	/// <summary>
	/// Provides the "selection down" action.
	/// </summary>
	public class SelectDownAction : QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditActionBase {

		/// <summary>
		/// Executes the event response method.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException(global::Module.a("", 13));

			// Ensure valid selection mode
			if (!view.SyntaxEditor.IsSelectionModeAllowed(view.Selection.Mode))
				return;

			view.Selection.SelectRange(new QuaneniaSoftware.Text.TextPositionRange(view.Selection.StartPosition, view.PositionFinder.GetPositionForLineDelta(view.Selection.EndPosition, 1, true, view.Selection.Mode == SelectionModes.Block)), view.Selection.Mode, false);
		}
	}

	#endregion

	#region SelectLeftAction

	/// <summary>
	/// Provides the "selection left" action.
	/// </summary>
	public class SelectLeftAction : QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditActionBase {

		/// <summary>
		/// Executes the event response method.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException(global::Module.a("", 19));

			// Ensure valid selection mode
			if (!view.SyntaxEditor.IsSelectionModeAllowed(view.Selection.Mode))
				return;

			view.Selection.EndPosition = view.PositionFinder.GetPositionForCharacterDelta(view.Selection.EndPosition, -1, view.SyntaxEditor.CanMoveCaretToPreviousLineAtLineStart, false);
		}
	}

	#endregion

	#region SelectPageDownAction

	/// <summary>
	/// Provides the "select page down" action.
	/// </summary>
	public class SelectPageDownAction : QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditActionBase {
		/// <summary>
		/// Executes the event response method.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException(global::Module.a("", 14));

			// Ensure valid selection mode
			if (!view.SyntaxEditor.IsSelectionModeAllowed(view.Selection.Mode))
				return;

			view.Selection.SelectRange(new QuaneniaSoftware.Text.TextPositionRange(view.Selection.StartPosition, view.PositionFinder.GetPositionForLineDelta(view.Selection.EndPosition, view.VisibleViewLines.FullyVisibleCount, true, view.Selection.Mode == SelectionModes.Block)), view.Selection.Mode, false);
		}
	}

	#endregion

	#region SelectPageUpAction

	/// <summary>
	/// Provides the "select page up" action.
	/// </summary>
	public class SelectPageUpAction : QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditActionBase {

		/// <summary>
		/// Executes the event response method.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException(global::Module.a("", 4));

			// Ensure valid selection mode
			if (!view.SyntaxEditor.IsSelectionModeAllowed(view.Selection.Mode))
				return;

			view.Selection.SelectRange(new QuaneniaSoftware.Text.TextPositionRange(view.Selection.StartPosition, view.PositionFinder.GetPositionForLineDelta(view.Selection.EndPosition, -view.VisibleViewLines.FullyVisibleCount, true, view.Selection.Mode == SelectionModes.Block)), view.Selection.Mode, false);
		}
	}

	#endregion

	#region SelectRightAction

	/// <summary>
	/// Provides the "selection right" action.
	/// </summary>
	public class SelectRightAction : QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditActionBase {

		/// <summary>
		/// Executes the event response method.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException(global::Module.a("", 8));

			// Ensure valid selection mode
			if (!view.SyntaxEditor.IsSelectionModeAllowed(view.Selection.Mode))
				return;

			view.Selection.EndPosition = view.PositionFinder.GetPositionForCharacterDelta(view.Selection.EndPosition, 1, view.SyntaxEditor.CanMoveCaretToNextLineAtLineEnd, false);
		}
	}

	#endregion

	#region SelectToDocumentEndAction

	/// <summary>
	/// Provides the "select to document end" action.
	/// </summary>
	public class SelectToDocumentEndAction : QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditActionBase {

		/// <summary>
		/// Executes the event response method.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view != null) {
				if (view.SyntaxEditor.IsVirtualSpaceAtLineEndEnabled || (view.Selection.Mode == SelectionModes.Block) || view.IsVirtualLine(view.CurrentSnapshot.Lines.Count - 1)) {
					if (!view.SyntaxEditor.IsSelectionModeAllowed(view.Selection.Mode))
						return;
					view.Selection.EndPosition = view.OffsetToPosition(view.CurrentSnapshot.Length);
				}
				else {
					if (!view.SyntaxEditor.IsSelectionModeAllowed(SelectionModes.ContinuousStream))
						return;
					view.Selection.EndOffset = view.CurrentSnapshot.Length;
				}
			}
			else
				throw new ArgumentNullException(global::Module.a("", 15));
		}
	}

	#endregion

	#region SelectToDocumentStartAction

	/// <summary>
	/// Provides the "select to document start" action.
	/// </summary>
	public class SelectToDocumentStartAction : QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditActionBase {

		/// <summary>
		/// Executes the event response method.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view != null) {
				if (view.SyntaxEditor.IsVirtualSpaceAtLineEndEnabled || (view.Selection.Mode == SelectionModes.Block) || view.IsVirtualLine(0)) {
					if (!view.SyntaxEditor.IsSelectionModeAllowed(view.Selection.Mode))
						return;
					view.Selection.EndPosition = new QuaneniaSoftware.Text.TextPosition(0, 0);
				}
				else {
					if (!view.SyntaxEditor.IsSelectionModeAllowed(SelectionModes.ContinuousStream))
						return;
					view.Selection.EndOffset = 0;
				}
			}
			else
				throw new ArgumentNullException(global::Module.a("", 18));
		}
	}

	#endregion

	#region SelectToLineEndAction

	/// <summary>
	/// Provides the "select to line end" action.
	/// </summary>
	public class SelectToLineEndAction : QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditActionBase {

		/// <summary>
		/// Executes the event response method.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view != null) {
				if (!view.SyntaxEditor.IsSelectionModeAllowed(view.Selection.Mode))
					return;

				IEditorViewLine viewLine = view.GetViewLine(view.Selection.EndPosition);
				if (viewLine.IsVirtualLine)
					view.Selection.EndPosition = viewLine.StartPosition;
				else
					view.Selection.EndPosition = view.PositionFinder.GetPositionForLineEnd(view.Selection.EndPosition);
			}
			else
				throw new ArgumentNullException(global::Module.a("", 3));
		}
	}

	#endregion

	#region SelectToLineStartAction

	/// <summary>
	/// Provides the "select to line start" action.
	/// </summary>
	public class SelectToLineStartAction : QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditActionBase {

		/// <summary>
		/// Executes the event response method.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view != null) {
				if (!view.SyntaxEditor.IsSelectionModeAllowed(view.Selection.Mode))
					return;

				IEditorViewLine viewLine = view.GetViewLine(view.Selection.EndPosition);
				if (!viewLine.IsVirtualLine) {
					if (view.Selection.EndOffset == viewLine.FirstNonWhitespaceOffset)
						view.Selection.EndPosition = viewLine.StartPosition;
					else
						view.Selection.EndOffset = viewLine.FirstNonWhitespaceOffset;
				}
				else
					view.Selection.EndPosition = viewLine.StartPosition;
			}
			else
				throw new ArgumentNullException(global::Module.a("", 17));
		}
	}

	#endregion

	#region SelectToLineStartAfterIndentationAction

	/// <summary>
	/// Provides the "select to line start after indentation" action.
	/// </summary>
	public class SelectToLineStartAfterIndentationAction : QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditActionBase {

		/// <summary>
		/// Executes the event response method.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view != null) {
				if (!view.SyntaxEditor.IsSelectionModeAllowed(view.Selection.Mode))
					return;

				IEditorViewLine viewLine = view.GetViewLine(view.Selection.EndPosition);
				if (!viewLine.IsVirtualLine)
					view.Selection.EndOffset = viewLine.FirstNonWhitespaceOffset;
				else
					view.Selection.EndPosition = viewLine.StartPosition;
			}
			else
				throw new ArgumentNullException(global::Module.a("", 13));
		}
	}

	#endregion

	#region SelectToMatchingBracketAction

	/// <summary>
	/// Provides the "select to matching bracket" action.
	/// </summary>
	public class SelectToMatchingBracketAction : QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditActionBase {

		/// <summary>
		/// Executes the event response method.
		/// </summary>
		public override void Execute(IEditorView view) {
		}
	}

	#endregion

	#region SelectToNextWordAction

	/// <summary>
	/// Provides the "select to next word" action.
	/// </summary>
	public class SelectToNextWordAction : QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditActionBase {

		/// <summary>
		/// Executes the event response method.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view != null) {
				if (!view.SyntaxEditor.IsSelectionModeAllowed(view.Selection.Mode))
					return;
				view.Selection.EndOffset = Helper.a(view, new QuaneniaSoftware.Text.TextSnapshotOffset(view.CurrentSnapshot, view.FindNextWordStart()), false);
			}
			else
				throw new ArgumentNullException(global::Module.a("", 0));
		}
	}

	#endregion
	
	#region SelectToPreviousWordAction

	/// <summary>
	/// Provides the "select to previous word" action.
	/// </summary>
	public class SelectToPreviousWordAction : QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditActionBase {

		/// <summary>
		/// Executes the event response method.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view != null) {
				if (!view.SyntaxEditor.IsSelectionModeAllowed(view.Selection.Mode))
					return;
				view.Selection.EndOffset = Helper.a(view, new QuaneniaSoftware.Text.TextSnapshotOffset(view.CurrentSnapshot, view.FindPreviousWordStart()), true);
			}
			else
				throw new ArgumentNullException(global::Module.a("", 9));
		}
	}

	#endregion

	#region SelectToVisibleBottomAction

	/// <summary>
	/// Provides the "selec to visible bottom" action.
	/// </summary>
	public class SelectToVisibleBottomAction : QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditActionBase {

		/// <summary>
		/// Executes the event response method.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view != null) {
				if (!view.SyntaxEditor.IsSelectionModeAllowed(view.Selection.Mode))
					return;

				if (view.VisibleViewLines.FullyVisibleCount == 0)
					return;

				double horizontalLocation = view.Selection.PreferredHorizontalLocation;
				IEditorViewLine viewLine = view.VisibleViewLines[view.VisibleViewLines.FullyVisibleCount - 1];
				
				QuaneniaSoftware.Text.TextPosition newPosition = viewLine.LocationToPosition(horizontalLocation, LocationToPositionAlgorithm.BestFit);
				view.Selection.SelectRange(new QuaneniaSoftware.Text.TextPositionRange(view.Selection.StartPosition, newPosition), view.Selection.Mode, false);
			}
			else
				throw new ArgumentNullException(global::Module.a("", 11));
		}
	}

	#endregion

	#region SelectToVisibleTopAction

	/// <summary>
	/// Provides the "select to visible top" action.
	/// </summary>
	public class SelectToVisibleTopAction : QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditActionBase {

		/// <summary>
		/// Executes the event response method.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view != null) {
				if (!view.SyntaxEditor.IsSelectionModeAllowed(view.Selection.Mode))
					return;

				if (view.VisibleViewLines.FullyVisibleCount == 0)
					return;

				double horizontalLocation = view.Selection.PreferredHorizontalLocation;
				IEditorViewLine viewLine = view.VisibleViewLines[0];

				QuaneniaSoftware.Text.TextPosition newPosition = viewLine.LocationToPosition(horizontalLocation, LocationToPositionAlgorithm.BestFit);
				view.Selection.SelectRange(new QuaneniaSoftware.Text.TextPositionRange(view.Selection.StartPosition, newPosition), view.Selection.Mode, false);
			}
			else
				throw new ArgumentNullException(global::Module.a("", 19));
		}
	}

	#endregion

	#region SelectUpAction

	/// <summary>
	/// Provides the "selection up" action.
	/// </summary>
	public class SelectUpAction : QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation.EditActionBase {

		/// <summary>
		/// Executes the event response method.
		/// </summary>
		public override void Execute(IEditorView view) {
			if (view == null)
				throw new ArgumentNullException(global::Module.a("", 15));

			// Ensure valid selection mode
			if (!view.SyntaxEditor.IsSelectionModeAllowed(view.Selection.Mode))
				return;

			view.Selection.SelectRange(new QuaneniaSoftware.Text.TextPositionRange(view.Selection.StartPosition, view.PositionFinder.GetPositionForLineDelta(view.Selection.EndPosition, -1, true, view.Selection.Mode == SelectionModes.Block)), view.Selection.Mode, false);
		}
	}

	#endregion

}
