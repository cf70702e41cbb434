namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {
	using System;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Windows;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Text.Exporters;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

	/// <summary>
	/// Represents an action that copies the current selection to the clipboard.
	/// </summary>
	/// <remarks>
	/// Is mapped to the following default keys: Ctrl+C, Ctrl+Insert
	/// </remarks>
	public class CopyToClipboardAction : EditActionBase {

		/// <summary>
		/// Gets a value indicating whether to append the clipboard contents.
		/// </summary>
		/// <value><c>true</c> if the clipboard contents should be appended; otherwise, <c>false</c>.</value>
		protected virtual bool Append {
			get {
				return false;
			}
		}

		/// <summary>
		/// Executes the action.
		/// </summary>
		/// <param name="view">The editor view the action is targeted towards.</param>
		public override void Execute(IEditorView view) {
			CopyToClipboardAction.CopySelectionToClipboard(view, this.Append, false, false);
		}

		/// <summary>
		/// Copies the current selection, or the current line, to the clipboard.
		/// </summary>
		/// <param name="view">The editor view the action is targeted towards.</param>
		/// <param name="append">if set to <c>true</c>, the existing clipboard text is kept in front of the copied text.</param>
		/// <param name="cut">if set to <c>true</c>, the copied text is removed from the document.</param>
		/// <param name="entireLine">if set to <c>true</c>, the line containing the caret is used even if there is a selection.</param>
		[SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
		internal static void CopySelectionToClipboard(IEditorView view, bool append, bool cut, bool entireLine) {
			// Get the existing clipboard text if appending
			IDataStore dataObject = null;
			string existingClipboardText = null;
			if (append) {
				dataObject = ClipboardAccessor.GetClipboardData();
				if (dataObject != null) {
					if (dataObject.GetDataPresent(DataFormats.UnicodeText))
						existingClipboardText = dataObject.GetData(DataFormats.UnicodeText) as string;
					else if (dataObject.GetDataPresent(DataFormats.Text))
						existingClipboardText = dataObject.GetData(DataFormats.Text) as string;
				}
			}
			if (existingClipboardText == null) {
				existingClipboardText = string.Empty;
			}

			// Create an empty data store
			dataObject = ClipboardAccessor.CreateDataStore();
			if (dataObject == null)
				return;

			// Set exporters
			TextExporterFactory exporterFactory = new TextExporterFactory(view.SyntaxEditor.HighlightingStyleRegistry);
			List<ITextExporter> exporters = new List<ITextExporter>();
			if (view.SyntaxEditor.CanCutCopyDragWithHtml) {
				exporters.Add(exporterFactory.CreateHtmlClipboard());
			}
			if (view.SyntaxEditor.CanCutCopyDragWithRtf) {
				exporters.Add(exporterFactory.CreateRtf());
			}

			// Create the snapshot
			ITextSnapshot snapshot = view.CurrentSnapshot;
			List<TextRange> textRanges = new List<TextRange>();
			IEditorViewLine viewLine = null;

			if ((entireLine) || (view.Selection.IsZeroLength)) {
				// Handle line copy

				// Get the current line
				TextPosition position = view.Selection.EndPosition;
				if (view.IsVirtualLine(position.Line))
					return;
				viewLine = view.GetViewLine(position);
				if (viewLine == null)
					return;

				string lineText = view.CurrentSnapshot.GetSubstring(viewLine.TextRange, LineTerminator.Default);
				if ((!entireLine) && (!view.SyntaxEditor.CanCutCopyBlankLineWhenNoSelection) && (lineText.Trim().Length == 0)) {
					// A blank line is not placed on the clipboard, it is only removed when cutting
					if (cut) {
						view.SyntaxEditor.Document.DeleteText(QuaneniaSoftware.Text.TextChangeTypes.Cut, new TextRange(viewLine.StartOffset, viewLine.EndOffsetIncludingLineTerminator),
							new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
					}
					return;
				}

				string stringToAdd = existingClipboardText + lineText + Environment.NewLine;

				// Set the data
				dataObject.SetData(typeof(ClipboardMarker).FullName, new ClipboardMarker(true, false), false);
				dataObject.SetData(DataFormats.UnicodeText, stringToAdd, true);
				dataObject.SetData(DataFormats.Text, stringToAdd, true);

				textRanges.Add(new TextRange(viewLine.StartOffset, viewLine.EndOffsetIncludingLineTerminator));
			}
			else {
				// Handle normal copy
				if (view.Selection.TextRange.IsZeroLength)
					return;

				if (view.Selection.Mode == SelectionModes.Block) {
					// Flag the data as a block selection
					dataObject.SetData(typeof(ClipboardMarker).FullName, new ClipboardMarker(false, true), false);
				}

				textRanges.AddRange(view.Selection.GetTextRanges());
				string selectedText = view.SelectedText;
				dataObject.SetData(System.Windows.DataFormats.UnicodeText, existingClipboardText + selectedText, true);
				dataObject.SetData(System.Windows.DataFormats.Text, existingClipboardText + selectedText, true);
			}

			// Execute exporters
			if ((exporters.Count > 0) && (textRanges.Count > 0)) {
				foreach (ITextExporter exporter in exporters) {
					if (exporter == null) continue;

					if (string.IsNullOrEmpty(exporter.DataFormat)) continue;
					object dataFormat = exporter.Export(snapshot, textRanges);
					if (dataFormat == null) continue;

					dataObject.SetData(exporter.DataFormat, dataFormat, true);
				}
			}

			// Cache parameters
			SyntaxEditor syntaxEditor = view.SyntaxEditor;

			// Check for clipboard events
			CutCopyDragAction cutCopyDragAction = (cut ? CutCopyDragAction.Cut : CutCopyDragAction.Copy);
			CutCopyDragEventArgs cutCopyDragEventArgs = new CutCopyDragEventArgs(cutCopyDragAction, dataObject);
			cutCopyDragEventArgs.RoutedEvent = SyntaxEditor.CutCopyDragEvent;
			cutCopyDragEventArgs.Source = view.SyntaxEditor;
			syntaxEditor.RaiseEvent(cutCopyDragEventArgs);

			// Set the data into the clipboard
			ClipboardAccessor.SetClipboardData(dataObject);

			if (cut) {
				// Remove the copied text
				if ((entireLine) || (view.Selection.IsZeroLength)) {
					if (viewLine.StartOffset < viewLine.EndOffsetIncludingLineTerminator) {
						view.SyntaxEditor.Document.DeleteText(QuaneniaSoftware.Text.TextChangeTypes.Cut, new TextRange(viewLine.StartOffset, viewLine.EndOffsetIncludingLineTerminator),
							new EditorViewTextChangeOptions(view) { CheckReadOnly = true });
					}
				}
				else {
					view.DeleteSelectedText(QuaneniaSoftware.Text.TextChangeTypes.Cut, new EditorViewTextChangeOptions(view) { CheckReadOnly = true, VirtualCharacterFill = false });
				}
			}
			else {
				// Collapse selection if necessary
				if ((view.SyntaxEditor.SelectionCollapsesOnCopy) && (!view.Selection.IsZeroLength)) {
					new CollapseSelectionAction().Execute(view);
				}
			}
		}
	}
}
