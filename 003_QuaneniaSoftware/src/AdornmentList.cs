#define CODE_ANALYSIS

using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using System.Diagnostics.CodeAnalysis;
using QuaneniaSoftware.Windows.Controls.Media;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;
using QuaneniaSoftware.Text.Tagging.Implementation;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Utility;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.RegularExpressions.Implementation;
using QuaneniaSoftware.Text.Searching;
using QuaneniaSoftware.Text.Structure.Implementation;
using System.Runtime.Versioning;
using System.Xml.XPath;
using QuaneniaSoftware.Text.Rendering.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Text.Structure;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using QuaneniaSoftware.Text.Outlining;
using QuaneniaSoftware.Text.Searching.Results;
using QuaneniaSoftware.Text.Outlining.Implementation;
using QuaneniaSoftware.Text.RegularExpressions;
using QuaneniaSoftware.Text.Rendering;

/// <summary>
/// Provides a cache of rendered text view lines.
/// </summary>
internal class AdornmentList {

	/// <summary>
	/// Sorted by start offset and never overlapping. GetIndex's binary search and the insert and
	/// remove steps in GetRenderedLine depend on this.
	/// </summary>
	private List<TextViewLineSet> lines = new List<TextViewLineSet>();

	/// <summary>
	/// Returns the index of the specified text <paramref name="offset"/>, or a negative number representing
	/// the next matching index, bitwise complimented.
	/// </summary>
	/// <param name="offset">The offset of the <see cref="TextViewLineSet"/> to return.</param>
	private int GetIndex(int offset) {
		int low = 0;
		int high = lines.Count - 1;
		while (low <= high) {
			int mid = (low + high) / 2;
			TextRange range = lines[mid].TextRange;

			if (range.Contains(offset))
				return mid; // key found
			else if (range.EndOffset <= offset) 
				low = mid + 1;
			else
				high = mid - 1;
		}

		// No line ends after the offset, so -1 (~0) means insert at the front.
		if (high < 0)
			return -1;
		// For example, with lines [0,10) and [10,20) and offset 25, high ends at 1 and 20 <= 25,
		// so this returns ~2.
		if (lines[high].TextRange.EndOffset <= offset)
			return ~(high + 1);
		return ~high;  // key not found
	}

	/// <summary>
	/// Returns the <see cref="TextViewLineSet"/> for the specified <see cref="TextRange"/>, creating and caching it if necessary.
	/// </summary>
	/// <param name="textRange">The <see cref="TextRange"/> of the line to return.</param>
	/// <returns>The rendered <see cref="TextViewLineSet"/>.</returns>
	[SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
	private TextViewLineSet GetRenderedLine(ITextView textView, ITagAggregator<IClassificationTag> syntaxClassificationTagAggregator, ITagAggregator<IIntraTextSpacerTag> intraTextSpacerTagAggregator, TextRange textRange) {
		int offset = textRange.StartOffset;
		TextViewLineSet line = null;

		int index = GetIndex(offset);
		if (index < 0)
			index = ~index;

		if ((index >= 0) && (index < lines.Count) && (lines[index].TextRange.Contains(offset)))
			line = lines[index];

		if (line != null)
			return line;

		line = LayoutHelper.BuildLineLayout(textView, syntaxClassificationTagAggregator, intraTextSpacerTagAggregator, textRange);

		// The layout may start before the requested offset, for example when collapsed regions
		// pull in earlier lines. The insert index must move so the list stays sorted by the real
		// start offset.
		if (line.TextRange.StartOffset != offset) {
			offset = line.TextRange.StartOffset;
			// The new start is at or past the end of the line at index, so it moves forward past
			// lines that end at or before it.
			if ((index < lines.Count) && (offset >= lines[index].TextRange.EndOffset)) {
				for (int nextIndex = index; nextIndex < lines.Count; nextIndex++) {
					if (offset < lines[nextIndex].TextRange.EndOffset)
						break;
					index = nextIndex + 1;
				}
			}
			else {
				// Otherwise it moves back over earlier lines that still end after the new start.
				for (int previousIndex = index - 1; previousIndex >= 0; previousIndex--) {
					if (offset >= lines[previousIndex].TextRange.EndOffset)
						break;
					index = previousIndex;
				}
			}
		}

		lines.Insert(index, line);

		// Remove any following lines that overlap the new line
		offset = line.TextRange.EndOffset;
		// Later lines that start inside the new line's range are dropped, so no two cached lines
		// overlap.
		index++;
		while ((index < lines.Count) && (lines[index].TextRange.StartOffset < offset))
			lines.RemoveAt(index);

		return line;
	}

	/// <summary>
	/// Returns the text ranges of the lines to render, starting at the specified offset.
	/// </summary>
	/// <param name="textView">The <see cref="ITextView"/> to examine.</param>
	/// <param name="offset">The offset at which to start.</param>
	/// <param name="height">The available height.</param>
	/// <param name="minLineHeight">The minimum height of a line.</param>
	/// <returns>The list of text ranges.</returns>
	private IList<TextRange> GetWordWrapRanges(ITextView textView, int offset, double height, double minLineHeight) {
		List<TextRange> textRanges = new List<TextRange>();

		// With word wrap on, only one document line is processed per call. Otherwise the count is
		// the height divided by the line height, with at least 1. For example, a height of 100 and
		// a minimum line height of 16 give 6. A zero or negative height still yields 1.
		int maxCount = (textView.SyntaxEditor.IsWordWrapEnabled ? 1 : Math.Max(1, (int)(Math.Max(0d, height) / Math.Max(1d, minLineHeight))));
		TextViewLineSet cachedLine = null;
		// A cached line after the offset is only needed as a stopping point when more than one
		// range may be gathered.
		if (maxCount > 1) {
			int index = GetIndex(offset);
			if (index < 0)
				index = ~index;
			if (index < lines.Count)
				cachedLine = lines[index];
		}

		ICollapsedRegionManager collapsedRegionManager = textView.CollapsedRegionManager;
		int lineIndex = textView.OffsetToPosition(offset).Line;
		ITextSnapshotLineCollection snapshotLines = textView.CurrentSnapshot.Lines;

		while (maxCount-- > 0) {
			if (lineIndex >= snapshotLines.Count)
				break;

			TextRange textRange = snapshotLines.GetLineTextRange(lineIndex++);

			if (collapsedRegionManager != null) {
				ITextSnapshot snapshot = textView.CurrentSnapshot;

				// Extend the start over collapsed regions
				while (textRange.StartOffset > 0) {
					TextSnapshotRange collapsedRange = collapsedRegionManager.GetCollapsedRange(new TextSnapshotOffset(snapshot, textRange.StartOffset - 1));
					if (collapsedRange.IsDeleted)
						break;
					textRange = new TextRange(snapshotLines.GetLineTextRange(snapshotLines.IndexOf(collapsedRange.StartOffset)).StartOffset, textRange.EndOffset);
				}

				// Extend the end over collapsed regions
				while (textRange.EndOffset < snapshot.Length) {
					TextSnapshotRange collapsedRange = collapsedRegionManager.GetCollapsedRange(new TextSnapshotOffset(snapshot, textRange.EndOffset));
					if (collapsedRange.IsDeleted)
						break;
					lineIndex = snapshotLines.IndexOf(collapsedRange.EndOffset);
					textRange = new TextRange(textRange.StartOffset, snapshotLines.GetLineTextRange(lineIndex).EndOffset);
					lineIndex++;
				}
			}

			textRanges.Add(textRange);

			// When this range reaches the next cached line, within one character for the line
			// break, the lines after it are already cached, so gathering stops.
			if ((cachedLine != null) && (textRange.EndOffset + 1 >= cachedLine.TextRange.StartOffset))
				break;
		}

		return textRanges;
	}

	/// <summary>
	/// Ensures that rendered lines overlapping the specified <see cref="TextRange"/> has been removed from
	/// the cache.
	/// </summary>
	/// <param name="textRange">The <see cref="TextRange"/> to evaluate.</param>
	/// <param name="index">The suggested index of the line to test.</param>
	private void EnsureRenderedLineRemoved(TextRange textRange, int index) {
		while (index < lines.Count) {
			TextRange range = lines[index].TextRange;
			if (!range.OverlapsWith(textRange))
				break;
			lines.RemoveAt(index);
		}
	}

	/// <summary>
	/// Returns the total number of rendered text lines in the cache.
	/// </summary>
	public int Count {
		get { return lines.Count; }
	}

	/// <summary>
	/// Clears the cache.
	/// </summary>
	public void Clear() {
		lines.Clear();
	}

	/// <summary>
	/// Returns the <see cref="TextViewLineSet"/> at the specified offset.
	/// </summary>
	/// <param name="offset">The offset of the line to return.</param>
	/// <returns>The rendered <see cref="TextViewLineSet"/>, or <see langword="null"/> if the offset does not resolve to a single line.</returns>
	public TextViewLineSet GetAdornmentAt(ITextView textView, ITagAggregator<IClassificationTag> syntaxClassificationTagAggregator, ITagAggregator<IIntraTextSpacerTag> intraTextSpacerTagAggregator, int offset) {
		// With zero height, maxCount is 1, so at most one range comes back.
		IList<TextRange> wordWrapRanges = this.GetWordWrapRanges(textView, offset, 0d, 0d);

		// With no range, because the offset is past the last line, the result is null.
		if (wordWrapRanges.Count == 1)
			return this.GetRenderedLine(textView, syntaxClassificationTagAggregator, intraTextSpacerTagAggregator, wordWrapRanges[0]);

		return null;
	}

	/// <summary>
	/// Returns the <see cref="TextViewLineSet"/> objects starting at the specified offset.
	/// </summary>
	/// <param name="offset">The offset of the first line to return.</param>
	/// <returns>The rendered <see cref="TextViewLineSet"/> objects.</returns>
	public IList<TextViewLineSet> GetAdornments(ITextView textView, ITagAggregator<IClassificationTag> syntaxClassificationTagAggregator, ITagAggregator<IIntraTextSpacerTag> intraTextSpacerTagAggregator, int offset, double tabSize, double minWidth) {
		List<TextViewLineSet> renderedLines = new List<TextViewLineSet>();
		IList<TextRange> wordWrapRanges = this.GetWordWrapRanges(textView, offset, tabSize, minWidth);
		if (wordWrapRanges.Count > 0) {
			foreach (TextRange textRange in wordWrapRanges)
				renderedLines.Add(this.GetRenderedLine(textView, syntaxClassificationTagAggregator, intraTextSpacerTagAggregator, textRange));
		}
		return renderedLines;
	}

	/// <summary>
	/// Removes the line overlapping the specified text range from the cache and shifts the offsets of the following lines.
	/// </summary>
	/// <param name="textRange">The <see cref="TextRange"/> to remove.</param>
	/// <param name="offsetDelta">The amount by which to shift the offsets of the following lines.</param>
	public void ApplyToRange(TextRange textRange, int offsetDelta) {
		// The index points at the first line that contains or follows the range start. Lines from
		// there on are at or after the edit.
		int index = GetIndex(textRange.FirstOffset);
		if (index < 0)
			index = ~index;

		// Every line from index on that overlaps the range is removed. Index then points at
		// the next line, which is the first one to shift.
		EnsureRenderedLineRemoved(textRange, index);

		// With no net length change, the offsets of the following lines stay valid.
		if (offsetDelta == 0)
			return;

		while (index < lines.Count) {
			lines[index].ShiftOffsets(offsetDelta);
			index++;
		}
	}

	/// <summary>
	/// Trims the TextViewLineSet cache if it's exceeded a specified limit.
	/// </summary>
	public void TrimIfOversized() {
		// Clears the whole cache once it holds more than 200 lines. Lines are rebuilt on demand by
		// GetRenderedLine.
		if (lines.Count > 200) 
			this.Clear();
	}

}
