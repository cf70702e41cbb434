/*
 * Highlighting segment that pairs a text range with a style and always reports itself as plain
 * text, never a spacer or placeholder. Adjacent runs can be combined through CanMergeWith, judged
 * on background alone, or TryMerge, which needs the same style instance. SplitAt and ApplyStyle
 * change the range and the style in place.
 */
using System;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;
using System.Windows;

internal class StyledRun : RunSegment
{
	private IHighlightingStyle style;

	public TextRange TextRange
	{
		get;
		set;
	}

	/// <summary>
	/// A null style throws; the range is not checked.
	/// </summary>
	public StyledRun(TextRange textRange, IHighlightingStyle style)
	{
		if (style == null)
		{
			throw new ArgumentNullException(Module.a("Å¶Å»Å½Å¯ÅºÅ¼Å±Å»Å§Å£Åµ\u0001Å®ÅºÅ²ÅµÅ¯Å·Å¼Å±Å§Å¬Å³Å³Å²Å½Å¿Å£Å²Å¼Å³Å½Åµ", 12));
		}
		TextRange = textRange;
		Style = style;
	}

	/// <summary>
	/// Returns true only when both backgrounds are non-null and Equal and this run ends exactly
	/// where the other starts; the rest of the two styles is ignored.
	/// </summary>
	public bool CanMergeWith(RunSegment segment)
	{
		IHighlightingStyle otherStyle = segment.Style;
		if (otherStyle == null || Style.Background == null || otherStyle.Background == null)
		{
			return false;
		}
		if (!Style.Background.Equals(otherStyle.Background))
		{
			return false;
		}
		return TextRange.EndOffset == segment.TextRange.StartOffset;
	}

	/// <summary>
	/// Style is compared by reference, so two distinct but equal style objects do not merge; on
	/// success this run's range is extended to the other's end.
	/// </summary>
	public bool TryMerge(RunSegment segment)
	{
		if (Style != segment.Style)
		{
			return false;
		}
		if (TextRange.EndOffset != segment.TextRange.StartOffset)
		{
			return false;
		}
		TextRange = new TextRange(TextRange.StartOffset, segment.TextRange.EndOffset);
		return true;
	}

	public bool HasBackground
	{
		get
		{
			return Style.Background != null;
		}
	}

	public TagSnapshotRange<IIntraTextSpacerTag> Spacer
	{
		get
		{
			return null;
		}
	}

	public bool IsPlaceholder
	{
		get
		{
			return false;
		}
	}

	/// <summary>
	/// The two styles are passed to HighlightingStyle.a in opposite orders depending on
	/// overrideExisting.
	/// </summary>
	public void ApplyStyle(IHighlightingStyle newStyle, bool overrideExisting)
	{
		IHighlightingStyle mergedStyle;
		if (overrideExisting)
		{
			mergedStyle = HighlightingStyle.a(newStyle, Style);
		}
		else
		{
			mergedStyle = HighlightingStyle.a(Style, newStyle);
		}
		Style = mergedStyle;
	}

	/// <summary>
	/// This run keeps the start up to offset and the returned run covers offset up to the old end
	/// with the same style; offset is not checked against the range.
	/// </summary>
	public RunSegment SplitAt(int offset)
	{
		StyledRun remainder = new StyledRun(new TextRange(offset, TextRange.EndOffset), Style);
		TextRange = new TextRange(TextRange.StartOffset, offset);
		return remainder;
	}

	public IHighlightingStyle Style
	{
		get
		{
			return style;
		}
		private set
		{
			style = value;
		}
	}

	/// <summary>
	/// Uses the concrete HighlightingStyle's decorations when available, otherwise falls back to
	/// HighlightingStyle.a.
	/// </summary>
	public TextDecorationCollection TextDecorations
	{
		get
		{
			HighlightingStyle highlightingStyle = Style as HighlightingStyle;
			if (highlightingStyle != null)
			{
				return highlightingStyle.TextDecorations;
			}
			return HighlightingStyle.a(Style);
		}
	}

	public override string ToString()
	{
		return Module.a("", 12) + TextRange + Module.a("Å«Å©Ååİâā\u009fă«ŅĖŨğ\u0001Å°Å»Ååİâā\u009fă«", 12) + Style + Module.a("ĸ", 12);
	}
}
