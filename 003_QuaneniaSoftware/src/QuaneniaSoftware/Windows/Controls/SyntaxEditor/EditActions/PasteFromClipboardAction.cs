namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions {
    using QuaneniaSoftware.Text;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
    using QuaneniaSoftware.Text.Utility;
    using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
    using QuaneniaSoftware.Windows.Media;
    using System;
    using System.Windows;
    using System.Xml;
    
    /// <summary>
    /// Represents an action which pastes text from the clipboard.
    /// </summary>
    public class PasteFromClipboardAction : EditActionBase {
        #region Data Elements

        private IDataStore clipboardDataCopy;

        #endregion

        #region Constructors/Destructor

        /// <summary>
        /// Initializes a new instance of the <see cref="PasteFromClipboardAction"/> class.
        /// </summary>
        public PasteFromClipboardAction() {
        }
        
        /// <summary>
        /// Initializes a new instance of the <see cref="PasteFromClipboardAction"/> class.
        /// </summary>
        /// <param name="clipboardData">The <see cref="IDataStore"/> to paste instead of the actual system clipboard.</param>
        public PasteFromClipboardAction(IDataStore clipboardData) : this() {
            this.clipboardDataCopy = clipboardData;
        }
    
        #endregion

        /// <summary>
        /// Returns a value indicating whether the edit action can be executed in the current state.
        /// </summary>
        /// <param name="view">The <see cref="IEditorView"/> instance invoking the action.</param>
        /// <returns>
        /// <c>true</c> if the action can be executed in the current state; otherwise, <c>false</c>.
        /// </returns>
        public override bool CanExecute(IEditorView view) {
            if (view == null) throw new ArgumentNullException("view");
            return (!((view.SyntaxEditor.Document as ITextDocument).IsReadOnly));
        }

        /// <summary>
        /// Executes the edit action.
        /// </summary>
        /// <param name="view">The <see cref="IEditorView"/> instance invoking the action.</param>
        public override void Execute(IEditorView view) {
            if (view == null) throw new ArgumentNullException("view");

            IDataStore clipboardData;
            string clipboardText = null;
            string text;
            PasteDragDropEventArgs pasteDragDropArgs;
            ClipboardMarker clipboardMarker = null;

            // Get the clipboard data, preferring the data the caller passed in
            if (clipboardDataCopy != null)
                clipboardData = clipboardDataCopy;
            else
                clipboardData = ClipboardAccessor.GetIDataObject();
            if (clipboardData == null)
                return;

            // Check for Unicode text
            if (clipboardData.GetDataPresent(DataFormats.UnicodeText))
                clipboardText = clipboardData.GetData(DataFormats.UnicodeText) as string;
            
            // Check for ANSI text
            else if (clipboardData.GetDataPresent(DataFormats.Text))
                clipboardText = clipboardData.GetData(DataFormats.Text) as string;

            if (clipboardText == null)
                return;

            // Fire the begin paste event
            pasteDragDropArgs = new PasteDragDropEventArgs(PasteDragDropAction.Paste, clipboardData, clipboardText);
            pasteDragDropArgs.RoutedEvent = SyntaxEditor.PasteDragDropEvent;
            pasteDragDropArgs.Source = view.SyntaxEditor;
            view.SyntaxEditor.RaiseEvent(pasteDragDropArgs);
            if (pasteDragDropArgs.Text == null)
                return;
            
            // Trim any trailing whitespace
            if ((view.SyntaxEditor.Document != null) && ((view.SyntaxEditor.Document.WhitespaceTrimModes & WhitespaceTrimModes.TrailingOnPaste) == WhitespaceTrimModes.TrailingOnPaste)) {
                text = pasteDragDropArgs.Text;
                if (StringHelper.TrimTrailingWhitespace(ref text))
                    pasteDragDropArgs.Text = text;
            }

            // Check how the text was placed on the clipboard
            if (clipboardData.GetDataPresent(typeof(ClipboardMarker).FullName))
                clipboardMarker = clipboardData.GetData(typeof(ClipboardMarker).FullName) as ClipboardMarker;

            if ((clipboardMarker != null) && (clipboardMarker.IsFullLine())) {
                // Insert the copied line(s) at the start of the current line
                if (!view.Selection.IsReadOnly) {
                    EditorViewTextChangeOptions options;
                    ITextChange textChange;
                    TextPosition firstPosition;
                    TextRange selectionRange;

                    view.SyntaxEditor.BeginUpdate();
                    try {
                        options = new EditorViewTextChangeOptions(view);
                        options.CheckReadOnly = true;
                        options.OffsetDelta = TextChangeOffsetDelta.SequentialOnly;
                        textChange = (view.SyntaxEditor.Document as ITextDocument).CreateTextChange(TextChangeTypes.Paste, options);

                        firstPosition = view.Selection.FirstPosition;
                        textChange.InsertText(view.PositionToOffset(new TextPosition(firstPosition.Line, 0)), pasteDragDropArgs.Text);

                        // Delete selected text
                        selectionRange = view.Selection.TextRange.NormalizedTextRange;
                        if (!selectionRange.IsZeroLength)
                            textChange.DeleteText(selectionRange);
                        else
                            textChange.InsertText(selectionRange.StartOffset, String.Empty);
                        textChange.Apply();
                    }
                    finally {
                        view.SyntaxEditor.EndUpdate();
                    }
                }
            }
            else if ((clipboardMarker != null) && (clipboardMarker.IsBlock())) {
                EditorViewTextChangeOptions blockOptions = new EditorViewTextChangeOptions(view);
                blockOptions.CheckReadOnly = true;
                blockOptions.IsBlock = true;
                view.ReplaceSelectedText(TextChangeTypes.Paste, pasteDragDropArgs.Text, blockOptions);
            }
            else {
                EditorViewTextChangeOptions replaceOptions = new EditorViewTextChangeOptions(view);
                replaceOptions.CheckReadOnly = true;
                view.ReplaceSelectedText(TextChangeTypes.Paste, pasteDragDropArgs.Text, replaceOptions);
            }
            
            // Fire the finalize paste event
            pasteDragDropArgs = new PasteDragDropEventArgs(PasteDragDropAction.PasteComplete, clipboardData, pasteDragDropArgs.Text);
            pasteDragDropArgs.RoutedEvent = SyntaxEditor.PasteDragDropEvent;
            pasteDragDropArgs.Source = view.SyntaxEditor;
            view.SyntaxEditor.RaiseEvent(pasteDragDropArgs);
        }

        /// <summary>
        /// Reads the state of the edit action from the specified XML reader.
        /// </summary>
        /// <param name="reader">The <see cref="XmlReader"/> object from which the action's state should be read.</param>
        public override void ReadFromXml(XmlReader reader) {
            if (reader == null) throw new ArgumentNullException("reader");
            string text = reader.GetAttribute("Text");
            if (text != null) {
                SimpleDataStore clipboardData = new SimpleDataStore();
                clipboardData.SetData(DataFormats.Text, text, true);
                this.clipboardDataCopy = clipboardData;
            }
        }

        /// <summary>
        /// Writes the state of the edit action to the specified XML writer.
        /// </summary>
        /// <param name="writer">The <see cref="XmlWriter"/> object to which the action's state should be written.</param>
        public override void WriteToXml(XmlWriter writer) {
            if (writer == null) throw new ArgumentNullException("writer");
            string text = null;

            // Get the text
            if (this.clipboardDataCopy != null) {
                if (this.clipboardDataCopy.GetDataPresent(DataFormats.Text))
                    text = this.clipboardDataCopy.GetData(DataFormats.Text) as string;
            }
            if (text == null)
                return;

            // Save the text
            writer.WriteAttributeString("Text", text);
        }
    }
}
