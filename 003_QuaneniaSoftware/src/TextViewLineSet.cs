using System;
using System.Collections.Generic;
using System.Globalization;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using System.Windows.Media.TextFormatting;
using System.Windows;

/// <summary>
/// Represents the layout of a line of text.
/// </summary>
/// <remarks>
/// <para>A <b>TextViewLineSet</b> instance is the layout that can wrap one to many times per paragraph and contains the <see cref="TextViewLineLayout"/> instances as a result of wrapping.</para>
/// </remarks>
internal class TextViewLineSet : DisposableObject, ITextRangeProvider {

	private TextRange	textRange;
	private LineLayoutList	textViewLineLayouts = new LineLayoutList();

	/// <summary>
	/// Initializes a new instance of the <see cref="TextViewLineSet"/> class.
	/// </summary>
	internal TextViewLineSet(double maximumLayoutWidth, double configuredEditorFontSize, TextRange lineTextRange, IList<TextLine> textLines, RunCollection textSourceCategory, IList<TextRunSpan> integratedLineRenderers) {

		// Create the containing range
		textRange = new TextRange(lineTextRange.StartOffset, lineTextRange.EndOffset + 1);

		// Create the text view lines
		int textRangeStartOffset = lineTextRange.StartOffset;
		int textSourceCharacterIndex = 0;
		for (int textLineIndex = 0; textLineIndex < textLines.Count; textLineIndex++) {
			TextViewLineLayout textViewLineLayout = new TextViewLineLayout(textLineIndex, textRangeStartOffset, textSourceCharacterIndex, textLineIndex == textLines.Count - 1, configuredEditorFontSize, textLines[textLineIndex], textSourceCategory, integratedLineRenderers);
			textViewLineLayouts.Add(textViewLineLayout);
			textRangeStartOffset += textViewLineLayout.TextRange.Length;
			textSourceCharacterIndex += textViewLineLayout.TextSourceCharacterRange.Length;
		}

		// If there are no text lines, then create a text view line with a zero-length
		if (textLines.Count == 0) {
			TextViewLineLayout emptyTextViewLineLayout = new TextViewLineLayout(0, textRangeStartOffset, textSourceCharacterIndex, true, configuredEditorFontSize, null, textSourceCategory, integratedLineRenderers);
			textViewLineLayouts.Add(emptyTextViewLineLayout);
		}

		// Update the word wrap indent
		this.UpdateTransforms(maximumLayoutWidth);

	}

	/// <summary>
	/// Updates the transforms.
	/// </summary>
	/// <param name="maximumLayoutWidth">The maximum layout width.</param>
	void UpdateTransforms(double maximumLayoutWidth) {
		TextViewLineTransform sharedTransform = new TextViewLineTransform((maximumLayoutWidth > 12 ? 0 : 1), 0.5);
		foreach (TextViewLineLayout textViewLineLayout in textViewLineLayouts)
			textViewLineLayout.Transform = sharedTransform;
	}

	/// <summary>
	/// Returns the index of the <see cref="ITextRangeProvider"/> whose range contains the specified offset.
	/// </summary>
	/// <param name="rangeProviders">A collection of sorted range providers.</param>
	/// <param name="offset">The offset to search for.</param>
	/// <returns>The index of the item containing the specified <paramref name="offset"/>.</returns>
	private static int BinarySearchRangeProviders(IIndexedTextRangeProviderCollection rangeProviders, int offset) {
		int foundIndex;
		int lower = 0;
		int upper = rangeProviders.GetCount() - 1;

		while (lower <= upper) {

			// Check for item in middle
			foundIndex = (lower + upper) / 2;
			TextRange textRange = rangeProviders.GetItem(foundIndex).TextRange;
			if (textRange.Contains(offset))
				return foundIndex;

			// Adjust boundaries
			if (textRange.EndOffset <= offset)
				lower = foundIndex + 1;
			else
				upper = foundIndex - 1;
		}

		// Return closest index if offset was out of range
		if (upper < 0)
			return -1;
		TextRange d1 = rangeProviders.GetItem(upper).TextRange;
		if (d1.EndOffset <= offset)
			return ~(upper + 1);
		else
			return ~upper;
	}

	/// <summary>
	/// Shifts the offsets of this line and its view lines.
	/// </summary>
	/// <param name="offsetDelta">The amount by which the offsets are shifted.</param>
	public void ShiftOffsets(int offsetDelta) {
		textRange = new TextRange(textRange.StartOffset + offsetDelta, textRange.EndOffset + offsetDelta);
		foreach (TextViewLineLayout textViewLineLayout in textViewLineLayouts)
			textViewLineLayout.ShiftOffsets(offsetDelta);
	}

	/// <summary>
	/// Called when the provider has been disposed.
	/// </summary>
	/// <param name="disposing">Indicates if <see cref="IDisposable.Dispose"/> was called manually or by the garbage collector.</param>
	/// <remarks><para>An implementer that overrides this method should not cascade the dispose call if <see cref="DisposableObject.IsDisposed"/> is <c>true</c>.</para></remarks>
	protected override void Dispose(bool disposing) {
		if (disposing) {
			foreach (TextViewLineLayout textViewLineLayout in textViewLineLayouts)
				textViewLineLayout.Dispose();
			textViewLineLayouts.Clear();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Returns the <see cref="TextViewLineLayout"/> instance containing the specified text offset.
	/// </summary>
	/// <param name="textOffset">The text offset.</param>
	/// <returns>The <see cref="TextViewLineLayout"/> instance containing the specified text offset.</returns>
	public TextViewLineLayout GetLineAt(int textOffset) {

		// First use a binary search to find the right order
		int viewLineIndex = 0;
		if (textViewLineLayouts.Count > 15) {
			viewLineIndex = TextViewLineSet.BinarySearchRangeProviders(textViewLineLayouts, textOffset);
			if (viewLineIndex < 0)
				viewLineIndex = ~viewLineIndex;
		}

		// Use a linear search to find the right view line
		while (viewLineIndex < textViewLineLayouts.Count) {
			TextViewLineLayout textViewLineLayout = textViewLineLayouts[viewLineIndex];
			TextRange textRange = textViewLineLayout.TextRange;
			if (textRange.Contains(textOffset))
				return textViewLineLayout;
			if ((textRange.IsZeroLength) && (textOffset == textRange.StartOffset))
				return textViewLineLayout;
			viewLineIndex++;
		}

		// Return the last view line
		return textViewLineLayouts[textViewLineLayouts.Count - 1];
	}

	/// <summary>
	/// Returns the <see cref="TextViewLineLayout"/> instances that comprise this line.
	/// </summary>
	/// <returns>The <see cref="TextViewLineLayout"/> instances that comprise this line.</returns>
	public IList<TextViewLineLayout> GetLines() {
		return textViewLineLayouts;
	}

	#region ITextRangeProvider Members

	/// <summary>
	/// Gets or sets the text range of the <see cref="ITextRangeProvider"/> object.
	/// </summary>
	/// <value>A <see cref="TextRange"/> containing the offsets of the line.</value>
	/// <exception cref="NotSupportedException"><para>The <b>TextRange</b> property cannot be set.</para></exception>
	public TextRange TextRange {
		get { return textRange; }
		set { throw new NotSupportedException(); }
	}

	#endregion

	/// <summary>
	/// Returns a string that represents the current object.
	/// </summary>
	/// <returns>A string that represents the current object.</returns>
	public override string ToString() {
		return String.Format(CultureInfo.CurrentCulture, "SyntaxEditorTextLine: [{0}]", textRange);
	}

}

/// <summary>
/// Represents an observable collection of <see cref="TextViewLineLayout"/> instances.
/// </summary>
internal class LineLayoutList : SimpleObservableCollection<TextViewLineLayout>, IIndexedTextRangeProviderCollection {

	int	cachedIndex;

	#region IIndexedTextRangeProviderCollection Members

	int IIndexedTextRangeProviderCollection.GetCount() {
		return this.Count;
	}

	ITextRangeProvider IIndexedTextRangeProviderCollection.GetItem(int index) {
		return this[index];
	}

	#endregion

	/// <summary>
	/// Gets the cached index.
	/// </summary>
	/// <returns>The cached index.</returns>
	internal int GetCachedIndex() {
		return cachedIndex;
	}

	/// <summary>
	/// Sets the cached index.
	/// </summary>
	/// <param name="value">The cached index.</param>
	internal void SetCachedIndex(int value) {
		cachedIndex = value;
	}

}
