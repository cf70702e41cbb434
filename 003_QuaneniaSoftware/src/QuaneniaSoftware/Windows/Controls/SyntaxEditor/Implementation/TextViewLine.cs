namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation
{
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting;
	using QuaneniaSoftware.Text.Tagging;
	using QuaneniaSoftware.Text.Tagging.Implementation;
	using QuaneniaSoftware.Text;
	using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Printing;
	using QuaneniaSoftware.Text.Undo;
	using System.Globalization;
	using System;
	using System.Collections.Generic;
	using System.Windows;
	using System.Windows.Documents;
	using System.Windows.Media.TextFormatting;
    using System.Diagnostics.CodeAnalysis;
    using QuaneniaSoftware.ComponentModel;

	/// <summary>
	/// Represents a visual line (line as-rendered by the text renderer) of text in a view.
	/// </summary>
	internal abstract class TextViewLine : ITextViewLine
	{
		// Fields
		private TextViewLineChange change;
		private QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting.TextViewLineLayout layout;
		private double translationY;
		private ITextView viewCore;
		private TextPosition _endPosition = TextPosition.Empty;
		private int _firstNonWhitespaceCharacterIndex = int.MaxValue;
		private TextPosition _startPosition = TextPosition.Empty;

		/// <summary>
		/// Initializes a new instance of the <see cref="TextViewLine" /> class.
		/// </summary>
		/// <param name="viewCore">The core view on which this line exists.</param>
		/// <param name="layout">The <see cref="TextViewLineLayout" /> providing layout information on this line.</param>
		public TextViewLine(ITextView viewCore, TextViewLineLayout layout)
		{
			this.viewCore = viewCore;
			this.layout   = layout;
		}

		/// <summary>
		/// Recalculates the character index of the first non-whitespace character.
		/// </summary>
		private void CalculateFirstNonWhitespaceCharacterIndex()
		{
			if (this._firstNonWhitespaceCharacterIndex >= int.MaxValue)
			{
				ITextSnapshotReader textSnapshotReader = this.viewCore.CurrentSnapshot.GetReader(this.StartOffset);
				int num1 = this.EndOffset;
				while (!textSnapshotReader.IsAtSnapshotEnd)
				{
					if (textSnapshotReader.Offset >= num1)
					{
						break;
					}

					char ch1 = textSnapshotReader.ReadCharacter();
					if ((ch1 != '\t') && (ch1 != ' '))
					{
						num1 = textSnapshotReader.Offset - 1;
						break;
					}
				}

				this._firstNonWhitespaceCharacterIndex = this.OffsetToCharacterIndex(num1);
			}

		}

		/// <summary>
		/// Releases any cached position information.
		/// </summary>
		private void FlushPositionCache()
		{
			this._startPosition = TextPosition.Empty;
			this._firstNonWhitespaceCharacterIndex = int.MaxValue;
			this._endPosition = TextPosition.Empty;
		}

		/// <summary>
		/// Gets the core view.
		/// </summary>
		/// <value>The core view.</value>
		internal ITextView ViewCore
		{
			get
			{
				return this.viewCore;
			}
		}

		/// <summary>
		/// Gets the closest native platform integer number of points that is just below the baseline of this line.
		/// </summary>
		/// <value>A double-precision floating point value in device-independent units (1/96th inch).</value>
		public double Baseline
		{
			get
			{
				return this.layout.Baseline;
			}
		}

		/// <summary>
		/// Gets the baseline and height of this line.
		/// </summary>
		/// <value>A <see cref="System.Windows.Rect"/> structure in device-independent units (1/96th inch).</value>
		public Rect Bounds
		{
			get
			{
				return this.layout.GetBounds();
			}
		}

		/// <summary>
		/// Gets and sets the <see cref="TextViewLineChange"/> that occurred on this line.
		/// </summary>
		/// <value>The <see cref="TextViewLineChange"/> that occurred on this line.</value>
		public TextViewLineChange Change
		{
			get
			{
				return this.change;
			}
			internal set
			{
				this.change = value;
				this.FlushPositionCache();
			}
		}

		/// <summary>
		/// Gets the character count for this line.
		/// </summary>
		/// <value>An int containing the character count for this line.</value>
		public int CharacterCount
		{
			get
			{
				return this.Layout.TextSourceCharacterRange.Length - (this.HasHardLineBreak ? 1 : 0);
			}
		}

		/// <summary>
		/// Gets the <see cref="TextViewLineLayout" />.
		/// </summary>
		internal TextViewLineLayout Layout
		{
			get
			{
				return this.layout;
			}
		}

		/// <summary>
		/// Returns the character offset associated with a character index.
		/// </summary>
		/// <param name="characterIndex">A zero-based integer character index.</param>
		/// <returns>A zero-based integer offset in characters.</returns>
		public int CharacterIndexToOffset(int characterIndex)
		{
			characterIndex = Math.Max(0, Math.Min(this.CharacterCount, characterIndex));
			return this.Layout.GetOffsetForCharacterIndex(this.Layout.TextSourceCharacterRange.Min + characterIndex);
		}

		/// <summary>
		/// Returns the text position associated with a character index.
		/// </summary>
		/// <param name="characterIndex">A zero-based integer character index.</param>
		/// <returns>A line and character position.</returns>
		public TextPosition CharacterIndexToPosition(int characterIndex)
		{
			TextPosition endPosition = this.EndPosition;
			int num = characterIndex - this.CharacterCount;
			if (num <= 0)
			{
				int num2 = this.CharacterIndexToOffset(characterIndex);
				return this.viewCore.OffsetToPosition(num2);
			}

			return new TextPosition(endPosition.Line, endPosition.Character + num);
		}

		/// <summary>
		/// Gets the ending position of this line.
		/// </summary>
		/// <value>A <see cref="TextPosition" /> containing the ending position of this line.</value>
		public TextPosition EndPosition
		{
			get
			{
				if (this._endPosition.IsEmpty)
				{
					this._endPosition = this.viewCore.OffsetToPosition(this.EndOffset);

				}

				return this._endPosition;
			}
		}

		/// <summary>
		/// Gets the line ending offset.
		/// </summary>
		/// <value>An int containing the line ending offset.</value>
		public int EndOffset
		{
			get
			{
				return this.layout.EndOffset - (this.HasHardLineBreak ? 1 : 0);
			}
		}

		/// <summary>
		/// Gets the line ending offset, including any line terminator characters.
		/// </summary>
		/// <value>An int containing the line ending offset, including any line terminator characters.</value>
		public int EndOffsetIncludingLineTerminator
		{
			get
			{
				return this.layout.EndOffset - ((this.layout.EndOffset - 1 == this.viewCore.CurrentSnapshot.Length) ? 1 : 0);
			}
		}

		/// <summary>
		/// Gets the character index of the first non-whitespace character.
		/// </summary>
		/// <value>The character index of the first non-whitespace character.</value>
		public int FirstNonWhitespaceCharacterIndex
		{
			get
			{
				this.CalculateFirstNonWhitespaceCharacterIndex();
				return this._firstNonWhitespaceCharacterIndex;
			}
		}

		/// <summary>
		/// Gets the offset of the first non-whitespace character in the line.
		/// </summary>
		/// <value>The offset of the first non-whitespace character in the line.</value>
		public int FirstNonWhitespaceOffset
		{
			get
			{
				return this.CharacterIndexToOffset(this.FirstNonWhitespaceCharacterIndex);
			}
		}

		/// <summary>
		/// Gets the bounds of a character at a specified offset.
		/// </summary>
		/// <param name="offset">The offset of the character in characters.</param>
		/// <returns>The bounds of the character.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification="Reviewed. Suppression is OK here.")]
		public TextBounds GetCharacterBounds(int offset)
		{
			TextBounds bounds1 = this.layout.GetCharacterBounds(this.viewCore, offset, 0);
			if (this.Visibility == TextViewLineVisibility.NotVisible)
			{
				bounds1.IsYValid = false;
			}
			return bounds1;
		}

		/// <summary>
		/// Gets the bounds of a character at a specified position.
		/// </summary>
		/// <param name="position">The position in the document.</param>
		/// <returns>The bounds of the character.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification="Reviewed. Suppression is OK here.")]
		public TextBounds GetCharacterBounds(TextPosition position)
		{
			TextPosition endPosition = this.EndPosition;
			int num1;
			if (position > endPosition)
			{
				num1 = position.Character - endPosition.Character;
			}
			else
			{
				num1 = 0;
			}

			int num2 = num1;
			int num3 = this.viewCore.PositionToOffset(position);
			TextBounds bounds1 = this.layout.GetCharacterBounds(this.viewCore, num3, num2);
			if (this.Visibility == TextViewLineVisibility.NotVisible)
			{
				bounds1.IsYValid = false;
			}
			return bounds1;
		}

		/// <summary>
		/// Gets the character column for a position.
		/// </summary>
		/// <param name="offset">The offset.</param>
		/// <returns>The character column.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification="Reviewed. Suppression is OK here.")]
		public int GetCharacterColumn(int offset)
		{
			return ((int)Math.Round(this.GetCharacterBounds(offset).X / Math.Max((double)1, this.viewCore.SyntaxEditor.RenderingCache.DefaultTextRunProperties.CharacterSize.Width)));
		}

		/// <summary>
		/// Gets the character column for a position.
		/// </summary>
		/// <param name="position">The position.</param>
		/// <returns>The character column.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification="Reviewed. Suppression is OK here.")]
		public int GetCharacterColumn(TextPosition position)
		{
			int num1 = this.GetCharacterColumn(this.viewCore.PositionToOffset(position));
			if (position > this.EndPosition)
			{
				num1 += position.Character - this.EndPosition.Character;
			}
			return num1;
		}

		/// <summary>
		/// Gets the bounds of an <see cref="IIntraTextSpacerTag" />.
		/// </summary>
		/// <param name="tagKey">The tag key.</param>
		/// <returns>The bounds of the intra-text spacer.</returns>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification="Reviewed. Suppression is OK here.")]
		public TextBounds GetIntraTextSpacerBounds(object tagKey)
		{
			if (tagKey == null)
				throw new ArgumentNullException("tagKey");
			return this.Layout.GetIntraTextSpacerBounds(tagKey);
		}

		/// <summary>
		/// Gets the <see cref="TagSnapshotRange{TTag}" /> for the first <see cref="IIntraTextSpacerTag" /> that intersects the specified character index, if any intersects; otherwise, an empty <see cref="TagSnapshotRange{TTag}" />.
		/// </summary>
		/// <param name="characterIndex">The character index.</param>
		/// <returns>The <see cref="TagSnapshotRange{T}" /> intersected at the specified character index; otherwise, an empty <see cref="TagSnapshotRange{T}" />.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Reviewed. Suppression is OK here.")]
		public TagSnapshotRange<IIntraTextSpacerTag> GetIntraTextSpacerTag(int characterIndex)
		{
			return this.layout.GetIntraTextSpacerTag(this.Layout.TextSourceCharacterRange.Min + characterIndex);
		}

		/// <summary>
		/// Gets an enumerator that yields a sequence of <see cref="TagSnapshotRange{T}" />'s for all <see cref="IIntraTextSpacerTag" />'s.
		/// </summary>
		/// <typeparam name="TTag">The specific type of <see cref="IIntraTextSpacerTag" />.</typeparam>
		/// <returns>An enumerator that yields a sequence of <see cref="TagSnapshotRange{T}" />'s for all <see cref="IIntraTextSpacerTag" />'s.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification = "Reviewed. Suppression is OK here.")]
		public IEnumerable<TagSnapshotRange<TTag>> GetIntraTextSpacerTags<TTag>() where TTag: IIntraTextSpacerTag
		{
			foreach (TagSnapshotRange<TTag> tagRange in this.layout.GetIntraTextSpacerTags<TTag>())
			{
				yield return tagRange;
			}
		}

		/// <summary>
		/// Gets the bounds for each character in a <see cref="TextRange" />.
		/// </summary>
		/// <param name="textRange">The <see cref="TextRange" />.</param>
		/// <returns>A list of bounds.</returns>
		[SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification="Reviewed. Suppression is OK here.")]
		public IList<TextBounds> GetTextBounds(TextRange textRange)
		{
			IList<TextBounds> boundsList1;
			int num1;
			if ((textRange.IsZeroLength) && (textRange.StartOffset == this.viewCore.CurrentSnapshot.Length))
			{
				num1 = 1;
			}
			else
			{
				num1 = 0;
			}

			boundsList1 = this.layout.GetTextBounds(this.viewCore, textRange, 0, num1);
			if (this.Visibility == TextViewLineVisibility.NotVisible)
			{
				for (int num2 = 0; num2 < boundsList1.Count; num2++)
				{
					TextBounds bounds1 = boundsList1[num2];
					bounds1.IsYValid = false;
					boundsList1[num2] = bounds1;
				}
			}

			return boundsList1;
		}

		/// <summary>
		/// Gets the bounds for each character in a <see cref="TextPositionRange" />.
		/// </summary>
		/// <param name="positionRange">The <see cref="TextPositionRange" />.</param>
		/// <returns>A list of bounds.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes", Justification="Reviewed. Suppression is OK here.")]
		public IList<TextBounds> GetTextBounds(TextPositionRange positionRange)
		{
			int num1 = this.PositionToCharacterIndex(positionRange.StartPosition);
			int num2 = this.PositionToCharacterIndex(positionRange.EndPosition);
			int num3 = this.CharacterCount;
			int num4 = this.CharacterIndexToOffset(num1);
			int num5 = this.CharacterIndexToOffset(num2);
			IList<TextBounds> boundsList1 = this.layout.GetTextBounds(this.viewCore, new TextRange(num4, num5), Math.Max(0, num1 - num3), Math.Max(0, num2 - num3));
			if (this.Visibility == TextViewLineVisibility.NotVisible)
			{
				for (int num6 = 0; num6 < boundsList1.Count; num6++)
				{
					TextBounds bounds1 = boundsList1[num6];
					bounds1.IsYValid = false;
					boundsList1[num6] = bounds1;
				}
			}

			return boundsList1;
		}

		/// <summary>
		/// Gets a boolean value indicating if the line ends with a hard line break.
		/// </summary>
		/// <value><c>true</c> if the line ends with a hard line break; otherwise, <c>false</c>.</value>
		public bool HasHardLineBreak
		{
			get
			{
				return this.layout.HasHardLineBreak;
			}
		}

		/// <summary>
		/// Gets the current indent amount of the line (the number of characters to the left of
		/// the character index of the first non-whitespace character).
		/// </summary>
		/// <value>The current indent amount of the line.</value>
		public int IndentAmount
		{
			get
			{
				int num1 = this.CharacterIndexToOffset(this.FirstNonWhitespaceCharacterIndex);
				return this.GetCharacterColumn(num1);
			}
		}

		/// <summary>
		/// Gets a boolean indicating if this line is the first line.
		/// </summary>
		/// <value><c>true</c> if this line is the first line; otherwise, <c>false</c>.</value>
		public bool IsFirstLine
		{
			get
			{
				return this.StartOffset == 0;
			}
		}

		/// <summary>
		/// Gets a boolean indicating if this line is the last line.
		/// </summary>
		/// <value><c>true</c> if this line is last line; otherwise, <c>false</c>.</value>
		public bool IsLastLine
		{
			get
			{
				return this.EndOffset == this.viewCore.CurrentSnapshot.Length;
			}
		}

		/// <summary>
		/// Returns the character index at a character offset.
		/// </summary>
		/// <param name="offset">A zero-based integer offset in characters.</param>
		/// <returns>A zero-based character index.</returns>
		public int OffsetToCharacterIndex(int offset)
		{
			offset = Math.Max(this.Layout.StartOffset, Math.Min(this.Layout.EndOffset, offset));
			return (this.Layout.GetCharacterIndexForOffset(offset) - this.Layout.TextSourceCharacterRange.Min);
		}

		/// <summary>
		/// Gets the position range of this line.
		/// </summary>
		/// <value>The position range of this line.</value>
		public TextPositionRange PositionRange
		{
			get
			{
				return new TextPositionRange(this.StartPosition, this.EndPosition);
			}
		}

		/// <summary>
		/// Converts a position into a character index.
		/// </summary>
		/// <param name="position">A <see cref="TextPosition"/> to convert to a character index.</param>
		/// <returns>A zero-based character index.</returns>
		public int PositionToCharacterIndex(TextPosition position)
		{
			TextPosition endPosition = this.EndPosition;
			int num1;
			if (position > endPosition)
			{
				num1 = position.Character - endPosition.Character;
			}
			else
			{
				num1 = 0;
			}

			int num2 = num1;
			int num3 = this.viewCore.PositionToOffset(position);
			return (this.OffsetToCharacterIndex(num3) + num2);
		}

		/// <summary>
		/// Gets the save point change type for this line.
		/// </summary>
		/// <value>One of the <see cref="SavePointChangeType" /> enumeration values that specifies the save point change type for this line. The default value is <see cref="SavePointChangeType.None"/>.</value>
		public SavePointChangeType SavePointChangeType
		{
			get
			{
				if (this.viewCore.SyntaxEditor.AreLineModificationMarksVisible)
				{
					return this.viewCore.SyntaxEditor.Document.UndoHistory.GetChangeTypeForLineRange(this.StartPosition.Line, this.EndPosition.Line);
				}
				return SavePointChangeType.None;
			}
		}

		/// <summary>
		/// Gets the size of the line element.
		/// </summary>
		/// <value>A <see cref="System.Windows.Size"/> structure in device-independent units (1/96th inch).</value>
		public Size Size
		{
			get
			{
				return this.layout.Size;
			}
		}

		/// <summary>
		/// Gets the <see cref="TextSnapshotRange" /> of the displayed line.
		/// </summary>
		public TextSnapshotRange SnapshotRange
		{
			get
			{
				return new TextSnapshotRange(this.viewCore.CurrentSnapshot, this.TextRange);
			}
		}

		/// <summary>
		/// Gets the <see cref="TextSnapshotRange" /> of the displayed line, including the line terminator, if any.
		/// </summary>
		public TextSnapshotRange SnapshotRangeIncludingLineTerminator
		{
			get
			{
				return new TextSnapshotRange(this.viewCore.CurrentSnapshot, this.TextRangeIncludingLineTerminator);
			}
		}

		/// <summary>
		/// Gets the starting position of this line.
		/// </summary>
		/// <value>A <see cref="TextPosition" /> containing the starting position of this line.</value>
		public TextPosition StartPosition
		{
			get
			{
				if (this._startPosition.IsEmpty)
				{
					this._startPosition = this.viewCore.OffsetToPosition(this.StartOffset);

				}

				return this._startPosition;
			}
		}

		/// <summary>
		/// Gets the line offset.
		/// </summary>
		/// <value>An int containing the line offset.</value>
		public int StartOffset
		{
			get
			{
				return this.layout.StartOffset;
			}
		}

		/// <summary>
		/// Gets and sets the line text.
		/// </summary>
		/// <value>The text in the line element, optionally including any line terminators.</value>
		public string Text
		{
			get
			{
				return this.viewCore.CurrentSnapshot.GetSubstring(this.TextRange, QuaneniaSoftware.Text.LineTerminator.None);
			}
			set
			{
				this.viewCore.SyntaxEditor.Document.ReplaceText(QuaneniaSoftware.Text.TextChangeTypes.TextReplacement, this.TextRange, value);
			}
		}

		/// <summary>
		/// Gets the text range.
		/// </summary>
		public TextRange TextRange
		{
			get
			{
				return new TextRange(this.StartOffset, this.EndOffset);
			}
		}

		/// <summary>
		/// Gets the text range, including the line terminator, if any.
		/// </summary>
		public TextRange TextRangeIncludingLineTerminator
		{
			get
			{
				return new TextRange(this.StartOffset, this.EndOffsetIncludingLineTerminator);
			}
		}

		/// <summary>
		/// Returns the string value for this view line.
		/// </summary>
		/// <returns>The string value for this view line.</returns>
		public override string ToString()
		{
			return string.Format(CultureInfo.CurrentCulture, "{{{0}}}", new object[] { this.TextRange });
		}

		/// <summary>
		/// Returns the visibility of the line.
		/// </summary>
		/// <value>One of the <see cref="TextViewLineVisibility" /> enumeration values that indicates the visibility of the line.</value>
		public abstract TextViewLineVisibility Visibility
		{ 
			get; 
		}

		/// <summary>
		/// Gets and sets the y-translation applied to the line, in device-independent units (1/96th inch).
		/// </summary>
		/// <value>A double-precision floating point value in device-independent units (1/96th inch).</value>
		public double TranslationY
		{
			get
			{
				return this.translationY;
			}
			internal set
			{
				this.translationY = value;
			}
		}

		/// <summary>
		/// Gets the zero-based index of the word-wrapped line this line is part of.
		/// </summary>
		public int WordWrapIndex
		{
			get
			{
				return this.layout.WordWrapIndex;
			}
		}
	}
}
