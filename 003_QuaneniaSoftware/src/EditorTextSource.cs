/*
 * Supplies a WPF TextFormatter with the runs for one span of a text snapshot. The constructor
 * builds a linked list of layout runs from the highlighting segments: plain gaps and styled text
 * become character runs, and each spacer or placeholder segment collapses into a one-character
 * inline object. Run offsets use the formatter's character index space, which shrinks as segments
 * collapse, and the collapsed ranges are recorded in Spacers. GetTextRun then walks the list from
 * a cached node.
 */
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Media.TextFormatting;

internal class EditorTextSource : TextSource
{
	/// <summary>
	/// One entry in the run list; Offset and Length are in formatter index space, and consecutive
	/// entries must cover contiguous ranges so GetTextRun can move between them.
	/// </summary>
	private interface ILayoutRun
	{
		int Offset
		{
			get;
			set;
		}

		void TrimTrailingSpace();

		TextRun CreateRun(int characterIndex);

		bool IsSpacer
		{
			get;
		}

		int Length
		{
			get;
		}
	}

	/// <summary>
	/// Stands in for a whole spacer or placeholder segment as a single formatter character,
	/// whatever its length in the document.
	/// </summary>
	private class ObjectRun : ILayoutRun
	{
		private int offset;

		private TextRun run;

		int ILayoutRun.Offset
		{
			get
			{
				return offset;
			}
			set
			{
				offset = value;
			}
		}

		void ILayoutRun.TrimTrailingSpace()
		{
		}

		/// <summary>
		/// The same inline object is returned for any index, since the run is one character long.
		/// </summary>
		TextRun ILayoutRun.CreateRun(int characterIndex)
		{
			return run;
		}

		bool ILayoutRun.IsSpacer
		{
			get
			{
				return true;
			}
		}

		int ILayoutRun.Length
		{
			get
			{
				return 1;
			}
		}

		public ObjectRun(TextRun run, int offset)
		{
			this.run = run;
			this.offset = offset;
		}
	}

	private class DecoratedTextRun : ILayoutRun
	{
		private int length;

		private TextFormattingRunProperties runProperties;

		private int offset;

		private string text;

		int ILayoutRun.Offset
		{
			get
			{
				return offset;
			}
			set
			{
				offset = value;
			}
		}

		/// <summary>
		/// Acts only when the run ends in a space and has at least one text decoration; it then
		/// replaces that final space with another string.
		/// </summary>
		void ILayoutRun.TrimTrailingSpace()
		{
			if (length <= 0 || text[length - 1] != ' ')
			{
				return;
			}
			if (runProperties.TextDecorations == null || runProperties.TextDecorations.Count <= 0)
			{
				return;
			}
			text = text.Substring(0, length - 1) + Module.a("Ü”", 7);
		}

		/// <summary>
		/// When the formatter asks for an index inside the run, only the tail from that index on is
		/// returned, for example offset 5, characterIndex 8 gives text from position 3.
		/// </summary>
		TextRun ILayoutRun.CreateRun(int characterIndex)
		{
			string runText = text;
			if (characterIndex > offset)
			{
				runText = runText.Substring(characterIndex - offset);
			}
			return new PlainTextCharacters(runText, runProperties);
		}

		bool ILayoutRun.IsSpacer
		{
			get
			{
				return false;
			}
		}

		int ILayoutRun.Length
		{
			get
			{
				return length;
			}
		}

		public DecoratedTextRun(string text, int offset, TextFormattingRunProperties runProperties)
		{
			this.text = text;
			this.offset = offset;
			this.runProperties = runProperties;
			length = text.Length;
		}
	}

	/// <summary>
	/// Caps each character run; a 1200-character stretch becomes runs of 500, 500 and 200.
	/// </summary>
	private const int MaxChunkLength = 500;

	/// <summary>
	/// Created only when a spacer or placeholder segment is met, so it stays null for spans without
	/// them.
	/// </summary>
	private List<TextRunSpan> spacers;

	private TextEndOfLine endOfLine;

	/// <summary>
	/// Cached position for GetTextRun, moved forward after each hit because the formatter usually
	/// asks for runs in order.
	/// </summary>
	private LinkedListNode<ILayoutRun> currentNode;

	private int startOffset;

	private LinkedList<ILayoutRun> runs;

	/// <summary>
	/// Throws ArgumentNullException only for a null view; after building, only the last run is
	/// offered a trailing-space trim, and lookup starts at the first run.
	/// </summary>
	public EditorTextSource(ITextView view, int startOffset, int length, RunCollection segments, RenderingCache renderingCache)
	{
		if (view == null)
		{
			throw new ArgumentNullException(Module.a("", 18));
		}
		this.startOffset = startOffset;
		BuildRuns(view, length, segments, renderingCache);
		if (runs.Last != null)
		{
			runs.Last.Value.TrimTrailingSpace();
		}
		currentNode = runs.First;
	}

	internal IList<TextRunSpan> Spacers
	{
		get
		{
			return spacers;
		}
	}

	private void BuildRuns(ITextView view, int length, RunCollection segments, RenderingCache renderingCache)
	{
		ITextSnapshot snapshot = view.CurrentSnapshot;
		SyntaxEditor syntaxEditor = view.SyntaxEditor;
		runs = new LinkedList<ILayoutRun>();
		int position = startOffset;
		int endOffset = startOffset + length;
		// Running shift from document offsets to formatter indices; each collapsed segment of
		// length n adds 1 - n to it.
		int indexAdjustment = 0;

		for (int index = 0; index < segments.Count; index++)
		{
			RunSegment segment = segments[index];
			// Segments are assumed to be in start order; a non-empty segment starting at or past
			// the end stops the walk, while zero-length ones there are still processed.
			if (!segment.TextRange.IsZeroLength && segment.TextRange.StartOffset >= endOffset)
			{
				break;
			}

			// Uncovered text before the segment uses default properties; a segment starting before
			// the current position yields a negative gap, so nothing is added.
			int gapLength = segment.TextRange.StartOffset - position;
			while (gapLength > 0)
			{
				int chunkLength = Math.Min(gapLength, MaxChunkLength);
				runs.AddLast(new DecoratedTextRun(snapshot.GetSubstring(position, chunkLength, LineTerminator.Newline), position + indexAdjustment - startOffset, renderingCache.DefaultTextRunProperties));
				position += chunkLength;
				gapLength -= chunkLength;
			}

			if (segment.IsPlaceholder || segment.Spacer != null)
			{
				int segmentLength = segment.TextRange.Length;
				if (spacers == null)
				{
					spacers = new List<TextRunSpan>();
				}
				TextRunSpan span = new TextRunSpan();
				span.Length = segmentLength;
				span.Spacer = segment.Spacer;
				// Example: startOffset 10, a spacer at 15 of length 4; text 10 to 14 is run offset
				// 0, the spacer gets index 5, the shift becomes -3, and text at 19 gets index 6.
				span.Offset = position + indexAdjustment - startOffset;
				spacers.Add(span);

				InlineObject inlineObject;
				if (segment.Spacer != null)
				{
					inlineObject = new InlineObject(segment.Spacer.Tag.Size, segment.Spacer.Tag.Baseline, renderingCache.DefaultTextRunProperties);
				}
				else
				{
					// A placeholder without a spacer tag still takes one character, but with zero
					// size and baseline.
					inlineObject = new InlineObject(new Size(0.0, 0.0), 0.0, renderingCache.DefaultTextRunProperties);
				}
				runs.AddLast(new ObjectRun(inlineObject, position + indexAdjustment - startOffset));
				indexAdjustment -= segmentLength - 1;
				position += segmentLength;
			}
			else if (segment.TextRange.Length > 0)
			{
				// Clipped to the end of the span, and measured from the current position so text
				// already emitted is not repeated.
				int remaining = Math.Min(segment.TextRange.EndOffset, endOffset) - position;
				while (remaining > 0)
				{
					int chunkLength = Math.Min(remaining, MaxChunkLength);
					runs.AddLast(new DecoratedTextRun(snapshot.GetSubstring(position, chunkLength, LineTerminator.Newline), position + indexAdjustment - startOffset, renderingCache.GetRunProperties(syntaxEditor, segment)));
					position += chunkLength;
					remaining -= chunkLength;
				}
			}
		}

		int trailingLength = endOffset - position;
		while (trailingLength > 0)
		{
			int chunkLength = Math.Min(trailingLength, MaxChunkLength);
			runs.AddLast(new DecoratedTextRun(snapshot.GetSubstring(position, chunkLength, LineTerminator.Newline), position + indexAdjustment - startOffset, renderingCache.DefaultTextRunProperties));
			position += chunkLength;
			trailingLength -= chunkLength;
		}

		// Returned by GetTextRun for any index outside the run list.
		endOfLine = new TextEndOfLine(1, renderingCache.DefaultTextRunProperties);
	}

	/// <summary>
	/// Sums Length - 1 for each collapsed segment, which is how many characters the formatter index
	/// space is shorter than the document span; 0 when there are no spacers.
	/// </summary>
	internal int GetSpacerLengthTotal()
	{
		int total = 0;
		if (spacers != null)
		{
			foreach (TextRunSpan span in spacers)
			{
				total += span.GetLastPosition();
			}
		}
		return total;
	}

	/// <summary>
	/// No preceding context is offered; the span is always empty.
	/// </summary>
	public sealed override TextSpan<CultureSpecificCharacterBufferRange> GetPrecedingText(int textSourceCharacterIndexLimit)
	{
		return new TextSpan<CultureSpecificCharacterBufferRange>(0, new CultureSpecificCharacterBufferRange(CultureInfo.CurrentUICulture, new CharacterBufferRange(string.Empty, 0, 0)));
	}

	public sealed override int GetTextEffectCharacterIndexFromTextSourceCharacterIndex(int offset)
	{
		return 0;
	}

	/// <summary>
	/// Moves forward while the index lies past the run and backward while it lies before it; since
	/// runs are contiguous, this ends either on the covering run or by leaving the list, which
	/// gives the end-of-line run.
	/// </summary>
	public sealed override TextRun GetTextRun(int characterIndex)
	{
		LinkedListNode<ILayoutRun> node = currentNode;
		while (node != null)
		{
			ILayoutRun run = node.Value;
			if (characterIndex >= run.Offset + run.Length)
			{
				node = node.Next;
			}
			else if (characterIndex < run.Offset)
			{
				node = node.Previous;
			}
			else
			{
				TextRun textRun = run.CreateRun(characterIndex);
				if (node.Next != null)
				{
					currentNode = node.Next;
				}
				return textRun;
			}
		}
		return endOfLine;
	}
}
