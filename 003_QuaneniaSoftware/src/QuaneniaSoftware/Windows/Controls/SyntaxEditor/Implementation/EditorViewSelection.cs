#define CODE_ANALYSIS

using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using System.Windows.Shapes;
using QuaneniaSoftware.Products.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Adornments.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.EditActions;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation
{
	/// <summary>
	/// Represents the selection within an <see cref="IEditorView"/>.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	internal class EditorViewSelection : AdornmentManagerBase<IEditorView>, IEditorViewSelection
	{
		private int					endPositionCharacter;
		private int					endPositionLine;
		private Path				path;
		private double				preferredOffset;
		private SelectionModes		selectionMode = SelectionModes.ContinuousStream;
		private int					startPositionCharacter;
		private int					startPositionLine;
		private TextPosition		startPositionState = TextPosition.Zero;
		private TextRange			textRange = new TextRange(0);

		/// <summary>
		/// Initializes a new instance of the <see cref="EditorViewSelection"/> class.
		/// </summary>
		public EditorViewSelection(IEditorView view) : base(view, AdornmentLayerDefinitions.Selection, false) {
			// Create Path
			path = new Path();
			path.SnapsToDevicePixels = true;
			path.StrokeThickness = 1;

			AdornmentLayer.AddAdornment(path, new Point(0, 0), this, null);
			this.UpdateColors();
			
			// Add event handlers
			view.SyntaxEditor.DocumentTextChangedInternal += new EventHandler<EditorSnapshotChangedEventArgs>(this.OnDocumentTextChanged);
			view.HasFocusChanged += OnHasFocusChanged;
			view.SelectionChanged += OnSelectionChanged;
			view.TextAreaLayout += OnTextAreaLayout;
		}

		private void AdjustSelection(TextRange range, SelectionModes newMode) {
			var snapshot = View.CurrentSnapshot;
			range = new TextRange(
				Math.Max(0, Math.Min(snapshot.Length, range.StartOffset)),
				Math.Max(0, Math.Min(snapshot.Length, range.EndOffset)));

			this.AdjustSelection(range, 0, 0, 0, 0, newMode);
		}

		private void AdjustSelection(TextPositionRange range, SelectionModes newMode) {
			int newStartOffset, newEndOffset;
			int startPositionLine, startPositionCharacter;
			int endPositionLine, endPositionCharacter;
			
			// Handle virtual lines at start position
			if (View.IsVirtualLine(range.StartPosition.Line)) {
				newStartOffset = View.CurrentSnapshot.Length;
				startPositionLine = range.StartPosition.Line - View.CurrentSnapshot.Lines.Count + 1;
				startPositionCharacter = range.StartPosition.Character;
			}
			else {
				var startLine = this.View.GetViewLine(range.StartPosition);
				int startCharacterIndex = startLine.PositionToCharacterIndex(range.StartPosition);

				// Handle virtual characters at start position
				if (startLine.IsVirtualCharacter(startCharacterIndex, true)) {
					newStartOffset = startLine.EndOffset;
					startPositionLine = 0;
					startPositionCharacter = startCharacterIndex - startLine.CharacterCount;
				}
				else {
					// Otherwise, convert the start position into an absolute offset
					newStartOffset = View.PositionToOffset(range.StartPosition);
					startPositionLine = 0;
					startPositionCharacter = 0;
				}
			}

			// Handle virtual lines at end position
			if (View.IsVirtualLine(range.EndPosition.Line)) {
				newEndOffset = View.CurrentSnapshot.Length;
				endPositionLine = range.EndPosition.Line - View.CurrentSnapshot.Lines.Count + 1;
				endPositionCharacter = range.EndPosition.Character;
			}
			else {
				var endLine = View.GetViewLine(range.EndPosition);
				var endCharacterIndex = endLine.PositionToCharacterIndex(range.EndPosition);

				// Handle virtual characters at end position
				if (endLine.IsVirtualCharacter(endCharacterIndex, true)) {
					newEndOffset = endLine.EndOffset;
					endPositionLine = 0;
					endPositionCharacter = endCharacterIndex - endLine.CharacterCount;
				}
				else {
					// Otherwise, convert the end position into an absolute offset
					newEndOffset = View.PositionToOffset(range.EndPosition);
					endPositionLine = 0;
					endPositionCharacter = 0;
				}
			}

			// Adjust the selection
			this.AdjustSelection(new TextRange(newStartOffset, newEndOffset), startPositionLine, startPositionCharacter, endPositionLine, endPositionCharacter, newMode);
		}

		private void AdjustSelection(TextRange range, int startPositionLine, int startPositionCharacter, int endPositionLine, int endPositionCharacter, SelectionModes newMode) {
			if ((newMode != SelectionModes.ContinuousStream) && (newMode != SelectionModes.Block)) throw new ArgumentException(SR.GetString(SRName.ExInvalidSelectionMode));

			if ((this.textRange != range) ||
				(this.startPositionLine != startPositionLine) ||
				(this.startPositionCharacter != startPositionCharacter) ||
				(this.endPositionLine != endPositionLine) ||
				(this.endPositionCharacter != endPositionCharacter) ||
				(selectionMode != newMode)) {

				textRange = (TextRange)range.Clone();
				this.startPositionLine = startPositionLine;
				this.startPositionCharacter = startPositionCharacter;
				this.endPositionLine = endPositionLine;
				this.endPositionCharacter = endPositionCharacter;
				selectionMode = newMode;

				if ((View != null) && (View.VisualElement != null)) {
					EditorViewSelectionEventArgs routedArgs;
					routedArgs = new EditorViewSelectionEventArgs(View, startPositionState);
					routedArgs.RoutedEvent = EditorView.SelectionChangedEvent;
					routedArgs.Source = View.VisualElement;

					View.VisualElement.RaiseEvent(routedArgs);
				}

				this.startPositionState = EndPosition;
			}
		}

		private TextPosition AdjustTextPosition(int offset, int startPositionLine, int startPositionCharacter) {
			TextPosition result = View.OffsetToPosition(offset);

			if (startPositionLine > 0) return new TextPosition(View.CurrentSnapshot.Lines.Count + startPositionLine - 1, startPositionCharacter);
			return new TextPosition(result.Line, result.Character + startPositionCharacter);
		}

		/// <summary>
		/// Responds to when the document changes.
		/// </summary>
		[EventHandlerPriority(EventHandlerPriority.Highest)]
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		private void OnDocumentTextChanged(object sender, EditorSnapshotChangedEventArgs e) {
			int count = e.TextChange.Operations.Count;
			if (count == 0) return;

			bool suspended = false;
			try {
				View.SuspendSelectionEvents();

				// Process the last operation
				ITextChangeOperation operation = e.TextChange.Operations[count - 1];
				var rangedOperation = (ITextChangeRangedOperation)operation;

				if ((rangedOperation.HasDeletion) && (this.IsZeroLength)) suspended = true;

				// Get whether we're focused and the change came from this view
				bool focused = View.IsActive;
				if ((e.TextChange.Source != null) && ((object)e.TextChange.Source != (object)View)) focused = false;

				// Check for a programmatic text replacement
				if (operation.IsProgrammaticTextReplacement) {
					// Reset the start
					suspended = true;
					this.StartOffset = 0;
				}
				else if ((focused) && (!e.TextChange.RetainSelection)) {
					// Check for undo or redo
					if (e.TextChange.IsUndo) {
						TextPositionRange selectionPositionRange = e.TextChange.SelectionPositionRange;
						if (!selectionPositionRange.IsEmpty) this.SelectRange(e.TextChange.SelectionPositionRange);
						else if ((rangedOperation.InsertionLength <= 1) && (operation.InsertedText.Equals("\n"))) this.StartOffset = rangedOperation.StartOffset;
						else this.SelectRange(new TextRange(rangedOperation.StartOffset, rangedOperation.InsertionEndOffset));
					}
					else if (e.TextChange.IsRedo) this.StartOffset = rangedOperation.InsertionEndOffset;
					else if (rangedOperation.HasInsertion) this.StartOffset = rangedOperation.InsertionEndOffset;
					else if (rangedOperation.HasDeletion) this.StartOffset = rangedOperation.StartOffset;
				}
				else {
					// Retain the current selection, adjusting it around the operation
					int diff = 0;
					bool deletionEndsAtStart = false;

					if (rangedOperation.HasDeletion) {
						if (rangedOperation.DeletionEndOffset > this.FirstOffset) {
							if ((rangedOperation.StartOffset >= this.FirstOffset) && (rangedOperation.DeletionEndOffset <= this.LastOffset)) {
								// Determine the difference between the deletion relative to the start of the selection
								diff = rangedOperation.StartOffset - this.FirstOffset;
								this.SelectRange(new TextRange(this.FirstOffset, this.LastOffset - rangedOperation.DeletionLength));
							}
							else if (rangedOperation.StartOffset < this.LastOffset) {
								diff = this.FirstOffset - rangedOperation.StartOffset;
								this.SelectRange(new TextRange(Math.Min(this.EndOffset, View.CurrentSnapshot.Length)));
							}
						}
						else {
							// Move the position up
							deletionEndsAtStart = (rangedOperation.DeletionEndOffset == this.FirstOffset);
							this.SelectRange(new TextRange(this.FirstOffset - rangedOperation.DeletionLength, this.LastOffset - rangedOperation.DeletionLength));
						}
					}

					if (rangedOperation.HasInsertion) {
						if (((deletionEndsAtStart) && (rangedOperation.StartOffset == this.FirstOffset)) ||
							(rangedOperation.StartOffset < this.FirstOffset + (diff > 0 ? 1 : 0))) {
							// Move the selection down
							this.SelectRange(new TextRange(this.FirstOffset + rangedOperation.InsertionLength - diff, this.LastOffset + rangedOperation.InsertionLength - diff));
						}
						else if ((rangedOperation.StartOffset > this.FirstOffset) && (rangedOperation.StartOffset < this.LastOffset)) {
							// Extend the selection end
							this.SelectRange(new TextRange(this.FirstOffset, this.LastOffset + rangedOperation.InsertionLength));
						}
					}
				}
			}
			finally {
				View.ResumeSelectionEvents(suspended);
			}
		}

		/// <summary>
		/// Responds to when the synatx editor changes the selection.
		/// </summary>
		private void OnSelectionChanged(object sender, EditorViewSelectionEventArgs e) {
			this.EnsurePathLayout();
		}

		private void OnHasFocusChanged(object sender, EventArgs e) => this.UpdateColors();

		private void OnTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e) {
			this.EnsurePathLayout();
		}

		private void UpdateColors() {
			string resourceName = "{{x:Static syntaxEditor:SyntaxEditorResourceKeys.{0}}}";
			if (View.HasFocus) {
				path.SetBinding(Shape.FillProperty, (BindingBase)BindingFactory.CreateBinding(View.SyntaxEditor, String.Format(resourceName, "SelectionFill"), BindingMode.OneWay, null));
				path.SetBinding(Shape.StrokeProperty, (BindingBase)BindingFactory.CreateBinding(View.SyntaxEditor, String.Format(resourceName, "SelectionStroke"), BindingMode.OneWay, null));
			}
			else {
				path.SetBinding(Shape.FillProperty, (BindingBase)BindingFactory.CreateBinding(View.SyntaxEditor, String.Format(resourceName, "SelectionInactiveFill"), BindingMode.OneWay, null));
				path.SetBinding(Shape.StrokeProperty, (BindingBase)BindingFactory.CreateBinding(View.SyntaxEditor, String.Format(resourceName, "SelectionInactiveStroke"), BindingMode.OneWay, null));
			}
		}
		
		/// <summary>
		/// Ensures the path layout is up-to-date.
		/// </summary>
		private void EnsurePathLayout() {
			this.path.Data = (View.Selection.Mode == SelectionModes.Block ?
				SpanGeometryBuilder.CreateSpanGeometry(View, PositionRange) :
				SpanGeometryBuilder.CreateTextRangeGeometry(View, TextRange, false));
		}

		/// <summary>
		/// Ensures the preferred offset is up-to-date.
		/// </summary>
		internal void UpdatePreferredHorizontalLocation() {
			TextBounds bounds = View.GetCharacterBounds(this.EndPosition);
			this.preferredOffset = (bounds.IsLeftToRight ? bounds.Left : bounds.Right) + (double)View.FirstVisibleX;
		}
		
		#region IEditorViewSelection Members
		/// <summary>
		/// Captures the state of the selection.
		/// </summary>
		/// <returns>The selection state at the time capture occurred.</returns>
		public IEditorViewSelectionState CaptureState() {
			return new EditorViewSelectionState(View, this.textRange, this.startPositionLine, this.startPositionCharacter, endPositionLine, endPositionCharacter, this.selectionMode);
		}

		/// <summary>
		/// Collapses the selection.
		/// </summary>
		public void Collapse() => View.ExecuteEditAction(new CollapseSelectionAction());

		/// <summary>
		/// Moves the start and end positions to the first position and zero-lengths the selection.
		/// </summary>
		public void CollapseLeft() => StartPosition = FirstPosition;

		/// <summary>
		/// Moves the start and end positions to the last position and zero-lengths the selection.
		/// </summary>
		public void CollapseRight() => StartPosition = LastPosition;

		/// <summary>
		/// Gets whether the offset falls within the range.
		/// </summary>
		/// <param name="offset">An offset.</param>
		public bool Contains(int offset) => this.textRange.Contains(offset);

		/// <summary>
		/// Gets whether the position falls within the range.
		/// </summary>
		/// <param name="position">A position.</param>
		public bool Contains(TextPosition position) => PositionRange.Contains(position);

		/// <summary>
		/// Gets or sets the ending offset of the range.
		/// </summary>
		/// <value>The ending offset of the range.</value>
		public int EndOffset {
			get => this.textRange.EndOffset;
			set => this.SelectRange(new TextRange(this.StartOffset, value));
		}

		/// <summary>
		/// Gets or sets the ending <see cref="TextPosition"/> of the selection.
		/// </summary>
		public TextPosition EndPosition {
			get => AdjustTextPosition(this.textRange.EndOffset, this.endPositionLine, this.endPositionCharacter);
			set => this.SelectRange(StartPosition, value);
		}

		/// <summary>
		/// Gets the ending <see cref="TextSnapshotOffset"/> of the selection.
		/// </summary>
		public TextSnapshotOffset EndSnapshotOffset => new TextSnapshotOffset(View.CurrentSnapshot, this.textRange.EndOffset);

		/// <summary>
		/// Gets the first offset.
		/// </summary>
		/// <value>The first offset.</value>
		public int FirstOffset => this.textRange.FirstOffset;

		/// <summary>
		/// Gets the first position.
		/// </summary>
		/// <value>The first position.</value>
		public TextPosition FirstPosition => IsNormalized ? StartPosition : EndPosition;

		/// <summary>
		/// Returns the character index ranges that correspond to the selection.
		/// </summary>
		/// <param name="allowWholeLines">If <see langword="true"/>, sets the range including the line terminator if all the text on that line falls within the selection.</param>
		/// <param name="minimumLines">The total minimum number of lines.</param>
		/// <returns>An array of <see cref="Range"/> instances where <see cref="Range.Min"/> is the start index and <see cref="Range.Max"/> is the exclusive end index.</returns>
		public Range[] GetCharacterIndexRanges(bool allowWholeLines, int minimumLines) => View.GetCharacterIndexRanges(PositionRange, allowWholeLines, minimumLines);

		/// <summary>
		/// Returns an array of text ranges where each individual <see cref="TextRange"/> represents the text included in a single line.
		/// </summary>
		/// <returns>An array of <see cref="TextRange"/> instances for each line.</returns>
		public TextRange[] GetTextRanges() => GetTextRanges(1);

		/// <summary>
		/// Returns an array of text ranges where each individual <see cref="TextRange"/> represents the text included in a single line.
		/// </summary>
		/// <param name="minimumLines">The total minimum number of lines.</param>
		/// <returns>An array of <see cref="TextRange"/> instances for each line.</returns>
		/// <exception cref="ArgumentOutOfRangeException"><paramref name="minimumLines"/> is less than 1.</exception>
		public TextRange[] GetTextRanges(int minimumLines) {
			if (minimumLines < 1) throw new ArgumentOutOfRangeException(nameof(minimumLines), SR.GetString(SRName.ExValueGreaterThanZero));

			switch (selectionMode) {
				case SelectionModes.Block:
					var list = new List<TextRange>();
					var start = FirstPosition;
					var line = View.GetViewLine(start);
					var result = GetCharacterIndexRanges(true, minimumLines);

					foreach (var characterIndexRange in result) {
						list.Add(new TextRange(line.CharacterIndexToOffset(characterIndexRange.Min), line.CharacterIndexToOffset(characterIndexRange.Max)));
						line = line.NextLine;
					}
					if (list.Count > 0) return list.ToArray();
					break;
			}
			return new[] { textRange };
		}

		/// <summary>
		/// Gets whether the start and end offsets are normalized.
		/// </summary>
		public bool IsNormalized {
			get {
				if (textRange.IsZeroLength) {
					if (startPositionLine > endPositionLine) return false;
					if (startPositionLine < endPositionLine) return true;
					return (startPositionCharacter <= endPositionCharacter);
				}
				return textRange.IsNormalized;
			}
		}

		/// <summary>
		/// Gets whether the selection is read-only.
		/// </summary>
		/// <value>
		/// <see langword="true"/> if the selection is read-only; otherwise, <see langword="false"/>.
		/// </value>
		public bool IsReadOnly {
			get {
				// Check if the document is read-only
				var document = View.SyntaxEditor.Document;
				if (document.IsReadOnly) return true;

				if (this.IsZeroLength) return document.IsTextRangeReadOnly(new TextRange(this.EndOffset, this.EndOffset + 1));
				if (selectionMode != SelectionModes.Block) return document.IsTextRangeReadOnly(textRange);

				// Check each line
				bool result = false;
				TextRange[] ranges = GetTextRanges();
				foreach (TextRange range in ranges) {
					if (document.IsTextRangeReadOnly(range)) {
						result = true;
						break;
					}
				}

				return result;
			}
		}

		/// <summary>
		/// Gets whether the end position is the same as the start position.
		/// </summary>
		public bool IsZeroLength {
			get {
				if (IsNormalized) return (textRange.EndOffset == textRange.StartOffset) && (this.endPositionCharacter == this.startPositionCharacter) && (this.endPositionLine == this.startPositionLine);
				return false;
			}
		}

		/// <summary>
		/// Gets the last offset.
		/// </summary>
		public int LastOffset => this.textRange.LastOffset;

		/// <summary>
		/// Gets the last position.
		/// </summary>
		public TextPosition LastPosition => IsNormalized ? EndPosition : StartPosition;

		/// <summary>
		/// Gets the absolute length of the range.
		/// </summary>
		/// <value>The absolute length of the range.</value>
		public int Length => this.textRange.AbsoluteLength;

		/// <summary>
		/// Gets the selection mode.
		/// </summary>
		public SelectionModes Mode => this.selectionMode;

		/// <summary>
		/// Moves the selection down.
		/// </summary>
		public void MoveDown() => View.ExecuteEditAction(new MoveDownAction());

		/// <summary>
		/// Moves the selection left.
		/// </summary>
		public void MoveLeft() => View.ExecuteEditAction(new MoveLeftAction());

		/// <summary>
		/// Moves the selection down by the number of lines in a page.
		/// </summary>
		public void MovePageDown() => View.ExecuteEditAction(new MovePageDownAction());

		/// <summary>
		/// Moves the selection up by the number of lines in a page.
		/// </summary>
		public void MovePageUp() => View.ExecuteEditAction(new MovePageUpAction());

		/// <summary>
		/// Moves the selection right.
		/// </summary>
		public void MoveRight() => View.ExecuteEditAction(new MoveRightAction());

		/// <summary>
		/// Moves the selection to the end of the document.
		/// </summary>
		public void MoveToDocumentEnd() => View.ExecuteEditAction(new MoveToDocumentEndAction());

		/// <summary>
		/// Moves the selection to the start of the document.
		/// </summary>
		public void MoveToDocumentStart() => View.ExecuteEditAction(new MoveToDocumentStartAction());

		/// <summary>
		/// Moves the selection to the end of the line.
		/// </summary>
		public void MoveToLineEnd() => View.ExecuteEditAction(new MoveToLineEndAction());

		/// <summary>
		/// Moves the selection to the start of the line.
		/// </summary>
		public void MoveToLineStart() => View.ExecuteEditAction(new MoveToLineStartAction());

		/// <summary>
		/// Moves the selection to the line start after indentation.
		/// </summary>
		public void MoveToLineStartAfterIndentation() => View.ExecuteEditAction(new MoveToLineStartAfterIndentationAction());

		/// <summary>
		/// Moves the selection to the matching bracket.
		/// </summary>
		public void MoveToMatchingBracket() => View.ExecuteEditAction(new MoveToMatchingBracketAction());

		/// <summary>
		/// Moves the selection to the line start after indentation of the next line.
		/// </summary>
		public void MoveToNextLineStartAfterIndentation() => View.ExecuteEditAction(new MoveToNextLineStartAfterIndentationAction());

		/// <summary>
		/// Moves the selection to the next word.
		/// </summary>
		public void MoveToNextWord() => View.ExecuteEditAction(new MoveToNextWordAction());

		/// <summary>
		/// Moves the selection to the line start after indentation of the previous line.
		/// </summary>
		public void MoveToPreviousLineStartAfterIndentation() => View.ExecuteEditAction(new MoveToPreviousLineStartAfterIndentationAction());

		/// <summary>
		/// Moves the selection to the previous word.
		/// </summary>
		public void MoveToPreviousWord() => View.ExecuteEditAction(new MoveToPreviousWordAction());

		/// <summary>
		/// Moves the selection to the bottom of the visible area.
		/// </summary>
		public void MoveToVisibleBottom() => View.ExecuteEditAction(new MoveToVisibleBottomAction());

		/// <summary>
		/// Moves the selection to the top of the visible area.
		/// </summary>
		public void MoveToVisibleTop() => View.ExecuteEditAction(new MoveToVisibleTopAction());

		/// <summary>
		/// Moves the selection up.
		/// </summary>
		public void MoveUp() => View.ExecuteEditAction(new MoveUpAction());

		/// <summary>
		/// Called when the adornment is removed by a call to Close or RemoveAdornment.
		/// </summary>
		protected override void OnClosed() {
			View.SyntaxEditor.DocumentTextChangedInternal -= new EventHandler<EditorSnapshotChangedEventArgs>(OnDocumentTextChanged);
			View.HasFocusChanged -= OnHasFocusChanged;
			View.SelectionChanged -= OnSelectionChanged;
			View.TextAreaLayout -= OnTextAreaLayout;

			AdornmentLayer.RemoveAdornments(AdornmentLayer.FindAdornments(this));
		}

		/// <summary>
		/// Gets or sets the absolute <see cref="TextPositionRange"/> of the selection.  Reversed (end to start) selections are also possible.
		/// </summary>
		public TextPositionRange PositionRange {
			get => new TextPositionRange(StartPosition, EndPosition);
			set => this.SelectRange(value);
		}

		/// <summary>
		/// Gets the preferred horizontal location.
		/// </summary>
		/// <value>The location of the end position.</value>
		public double PreferredHorizontalLocation => this.preferredOffset - View.FirstVisibleX;

		/// <summary>
		/// Selects the entire document.
		/// </summary>
		public void SelectAll() => View.ExecuteEditAction(new SelectAllAction());

		/// <summary>
		/// Extends the block selection down.
		/// </summary>
		public void SelectBlockDown() => View.ExecuteEditAction(new SelectBlockDownAction());

		/// <summary>
		/// Extends the block selection left.
		/// </summary>
		public void SelectBlockLeft() => View.ExecuteEditAction(new SelectBlockLeftAction());

		/// <summary>
		/// Extends the selection right.
		/// </summary>
		public void SelectBlockRight() => View.ExecuteEditAction(new SelectBlockRightAction());

		/// <summary>
		/// Extends the block selection to the next word.
		/// </summary>
		public void SelectBlockToNextWord() => View.ExecuteEditAction(new SelectBlockToNextWordAction());

		/// <summary>
		/// Extends the block selection to the previous word.
		/// </summary>
		public void SelectBlockToPreviousWord() => View.ExecuteEditAction(new SelectBlockToPreviousWordAction());

		/// <summary>
		/// Extends the selection up.
		/// </summary>
		public void SelectBlockUp() => View.ExecuteEditAction(new SelectBlockUpAction());

		/// <summary>
		/// Extends the selection down.
		/// </summary>
		public void SelectDown() => View.ExecuteEditAction(new SelectDownAction());

		/// <summary>
		/// Extends the selection left.
		/// </summary>
		public void SelectLeft() => View.ExecuteEditAction(new SelectLeftAction());

		/// <summary>
		/// Extends the selection down by the number of lines in a page.
		/// </summary>
		public void SelectPageDown() => View.ExecuteEditAction(new SelectPageDownAction());

		/// <summary>
		/// Extends the selection up by the number of lines in a page.
		/// </summary>
		public void SelectPageUp() => View.ExecuteEditAction(new SelectPageUpAction());

		/// <summary>
		/// Selects the specified range.
		/// </summary>
		/// <param name="offset">The range start relative to the start of the document.</param>
		/// <param name="length">The range length.</param>
		public void SelectRange(int offset, int length) => this.SelectRange(new TextRange(offset, offset + length), this.selectionMode);

		/// <summary>
		/// Selects the specified range.
		/// </summary>
		/// <param name="offset">The range start relative to the start of the document.</param>
		/// <param name="length">The range length.</param>
		/// <param name="newMode">A <see cref="SelectionModes"/> indicating the new selection mode.</param>
		public void SelectRange(int offset, int length, SelectionModes newMode) => this.SelectRange(new TextRange(offset, offset + length), newMode);

		/// <summary>
		/// Selects the specified range.
		/// </summary>
		/// <param name="newTextRange">A <see cref="TextRange"/> indicating the new selection range.</param>
		public void SelectRange(TextRange newTextRange) => this.SelectRange(newTextRange, this.selectionMode);

		/// <summary>
		/// Selects the specified range.
		/// </summary>
		/// <param name="newTextRange">A <see cref="TextRange"/> indicating the new selection range.</param>
		/// <param name="newMode">A <see cref="SelectionModes"/> indicating the new selection mode.</param>
		public void SelectRange(TextRange newTextRange, SelectionModes newMode) => this.SelectRangeAndUpdate(newTextRange, newMode, true);

		/// <summary>
		/// Selects the specified range.
		/// </summary>
		/// <param name="newTextRange">A <see cref="TextRange"/> indicating the new selection range.</param>
		/// <param name="newMode">A <see cref="SelectionModes"/> indicating the new selection mode.</param>
		/// <param name="updatePreferredHorizontalLocation">Whether to update the preferred horizontal location.</param>
		public void SelectRangeAndUpdate(TextRange newTextRange, SelectionModes newMode, bool updatePreferredHorizontalLocation) {
			this.AdjustSelection(newTextRange, newMode);
			if (updatePreferredHorizontalLocation) this.UpdatePreferredHorizontalLocation();
		}

		/// <summary>
		/// Selects the specified range.
		/// </summary>
		/// <param name="startPosition">A <see cref="TextPosition"/> indicating the new start position.</param>
		/// <param name="endPosition">A <see cref="TextPosition"/> indicating the new end position.</param>
		public void SelectRange(TextPosition startPosition, TextPosition endPosition) => this.SelectRange(new TextPositionRange(startPosition, endPosition), this.selectionMode);

		/// <summary>
		/// Selects the specified range.
		/// </summary>
		/// <param name="positionRange">A <see cref="TextPositionRange"/> indicating the new selection range.</param>
		public void SelectRange(TextPositionRange positionRange) => this.SelectRange(positionRange, this.selectionMode);

		/// <summary>
		/// Selects the specified range.
		/// </summary>
		/// <param name="startPosition">A <see cref="TextPosition"/> indicating the new start position.</param>
		/// <param name="endPosition">A <see cref="TextPosition"/> indicating the new end position.</param>
		/// <param name="newMode">A <see cref="SelectionModes"/> indicating the new selection mode.</param>
		public void SelectRange(TextPosition startPosition, TextPosition endPosition, SelectionModes newMode) => this.SelectRange(new TextPositionRange(startPosition, endPosition), newMode);

		/// <summary>
		/// Selects the specified range.
		/// </summary>
		/// <param name="positionRange">A <see cref="TextPositionRange"/> indicating the new selection range.</param>
		/// <param name="newMode">A <see cref="SelectionModes"/> indicating the new selection mode.</param>
		public void SelectRange(TextPositionRange positionRange, SelectionModes newMode) => this.SelectRange(positionRange, newMode, true);

		/// <summary>
		/// Selects the specified range.
		/// </summary>
		/// <param name="positionRange">A <see cref="TextPositionRange"/> indicating the new selection range.</param>
		/// <param name="newMode">A <see cref="SelectionModes"/> indicating the new selection mode.</param>
		public void SelectRange(TextPositionRange positionRange, SelectionModes newMode, bool updatePreferredHorizontalLocation) {
			this.AdjustSelection(positionRange, newMode);
			if (updatePreferredHorizontalLocation) this.UpdatePreferredHorizontalLocation();
		}

		/// <summary>
		/// Extends the selection right.
		/// </summary>
		public void SelectRight() => View.ExecuteEditAction(new SelectRightAction());

		/// <summary>
		/// Extends the selection to the end of the document.
		/// </summary>
		public void SelectToDocumentEnd() => View.ExecuteEditAction(new SelectToDocumentEndAction());

		/// <summary>
		/// Extends the selection to the start of the document.
		/// </summary>
		public void SelectToDocumentStart() => View.ExecuteEditAction(new SelectToDocumentStartAction());

		/// <summary>
		/// Extends the selection to the end of the line.
		/// </summary>
		public void SelectToLineEnd() => View.ExecuteEditAction(new SelectToLineEndAction());

		/// <summary>
		/// Extends the selection to the start of the line.
		/// </summary>
		public void SelectToLineStart() => View.ExecuteEditAction(new SelectToLineStartAction());

		/// <summary>
		/// Extends the selection to the line start after indentation.
		/// </summary>
		public void SelectToLineStartAfterIndentation() => View.ExecuteEditAction(new SelectToLineStartAfterIndentationAction());

		/// <summary>
		/// Extends the selection to the matching bracket.
		/// </summary>
		public void SelectToMatchingBracket() => View.ExecuteEditAction(new SelectToMatchingBracketAction());

		/// <summary>
		/// Extends the selection to the next word.
		/// </summary>
		public void SelectToNextWord() => View.ExecuteEditAction(new SelectToNextWordAction());

		/// <summary>
		/// Extends the selection to the previous word.
		/// </summary>
		public void SelectToPreviousWord() => View.ExecuteEditAction(new SelectToPreviousWordAction());

		/// <summary>
		/// Extends the selection to the bottom of the visible area.
		/// </summary>
		public void SelectToVisibleBottom() => View.ExecuteEditAction(new SelectToVisibleBottomAction());

		/// <summary>
		/// Extends the selection to the top of the visible area.
		/// </summary>
		public void SelectToVisibleTop() => View.ExecuteEditAction(new SelectToVisibleTopAction());

		/// <summary>
		/// Extends the selection up.
		/// </summary>
		public void SelectUp() => View.ExecuteEditAction(new SelectUpAction());

		/// <summary>
		/// Selects the current word or matching brackets or other bounding characters.
		/// </summary>
		public void SelectWord() => View.ExecuteEditAction(new SelectWordAction());

		/// <summary>
		/// Gets the <see cref="TextSnapshotRange"/> of the selection.
		/// </summary>
		public TextSnapshotRange SnapshotRange => new TextSnapshotRange(View.CurrentSnapshot, this.textRange);

		/// <summary>
		/// Gets or sets the starting offset of the range.
		/// </summary>
		/// <value>The starting offset of the range.</value>
		public int StartOffset {
			get => this.textRange.StartOffset;
			set => this.SelectRange(new TextRange(value, value));
		}

		/// <summary>
		/// Gets or sets the starting <see cref="TextPosition"/> of the selection.
		/// </summary>
		public TextPosition StartPosition {
			get => AdjustTextPosition(this.textRange.StartOffset, this.startPositionLine, this.startPositionCharacter);
			set => SelectRange(value, value, SelectionModes.ContinuousStream);
		}

		/// <summary>
		/// Gets the <see cref="TextSnapshotOffset"/> of the selection.
		/// </summary>
		public TextSnapshotOffset StartSnapshotOffset => new TextSnapshotOffset(View.CurrentSnapshot, this.textRange.StartOffset);

		/// <summary>
        /// Gets or sets the selection as a <see cref="TextRange"/>.
        /// </summary>
        /// <value>
        /// A <see cref="TextRange"/> representing the selection.
		/// </value>
		/// <remarks>
		/// If the range falls within virtual space, the nearest normal absolute offset will be used.
		/// </remarks>
		public TextRange TextRange {
			get => (TextRange)this.textRange.Clone();
			set => this.SelectRange(value);
		}
		#endregion
	}
}
