#define CODE_ANALYSIS

using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Exporters;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using System.Windows;
using System.Windows.Media;

internal class RtfTextExporter : TextExporterBase, IRtfTextExporter
{
	private string fontFamily;

	private double fontSizeInPoints;

	public override string DataFormat => DataFormats.Rtf;

	public string FontFamily
	{
		get => fontFamily;
		set => fontFamily = value;
	}

	public double FontSizeInPoints
	{
		get => fontSizeInPoints;
		set => fontSizeInPoints = value;
	}

	[SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
	public override string Export(ITextSnapshot snapshot, ICollection<TextRange> textRanges)
	{
		if (snapshot == null
			)
		{
			throw new ArgumentNullException(Module.a("68TACeQFRXS4l1KsH9cVStxCzIid5KC6vurBesp", 14));
		}
		if (textRanges == null
			)
		{
			throw new ArgumentNullException(Module.a("68TACeQFRXS4l1KsH9cVStxCzIid5KC6vurBesp", 14));
		}
		if (textRanges.Count == 0
			)
		{
			return null;
		}
		IHighlightingStyleRegistry highlightingStyleRegistry = this.GetHighlightingStyleRegistry() ?? AmbientHighlightingStyleRegistry.Instance;
		StringBuilder stringBuilder = new StringBuilder();
		List<Color> list = new List<Color>();
		list.Add(Colors.Black);
		ICodeDocument codeDocument = snapshot.Document as ICodeDocument;
		ITagger<ITokenTag> tagger = null;
		if (codeDocument != null
			)
		{
			codeDocument.Properties.TryGetValue<ITagger<ITokenTag>>(typeof(ITagger<ITokenTag>), out tagger);
		}
		ITagger<IClassificationTag> tagger2 = tagger as ITagger<IClassificationTag>;
		using (IEnumerator<TextRange> enumerator = textRanges.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				TextRange current = enumerator.Current;
				TextRange normalizedTextRange = current.NormalizedTextRange;
				if (stringBuilder.Length > 0)
				{
					AppendEscapedText(stringBuilder, Module.a("", 14));
				}
				IEnumerable<TagSnapshotRange<IClassificationTag>> tags = null;
				if (tagger2 != null)
				{
					tags = tagger2.GetTags(new NormalizedTextSnapshotRangeCollection(new TextSnapshotRange[1]
					{
						new TextSnapshotRange(snapshot, normalizedTextRange)
					}), null);
				}
				if (tags == null
					)
				{
					AppendEscapedText(stringBuilder, snapshot.GetSubstring(normalizedTextRange, LineTerminator.CarriageReturnNewline));
					continue;
				}
				int num = normalizedTextRange.StartOffset;
				IHighlightingStyle highlightingStyle = null;
				foreach (TagSnapshotRange<IClassificationTag> item in tags)
				{
					TextSnapshotRange snapshotRange = item.SnapshotRange;
					if (snapshotRange.EndOffset <= normalizedTextRange.StartOffset)
					{
						continue;
					}
					snapshotRange = item.SnapshotRange;
					if (snapshotRange.StartOffset >= normalizedTextRange.EndOffset)
					{
						continue;
					}
					if (num < item.SnapshotRange.StartOffset)
					{
						highlightingStyle = ApplyStyle(stringBuilder, highlightingStyleRegistry, highlightingStyle, null, list);
						StringBuilder stringBuilder2 = stringBuilder;
						ITextSnapshot textSnapshot = snapshot;
						TextRange textRange = new TextRange(num, item.SnapshotRange.StartOffset);
						AppendEscapedText(stringBuilder2, textSnapshot.GetSubstring(textRange, LineTerminator.CarriageReturnNewline));
						num = item.SnapshotRange.StartOffset;
					}
					highlightingStyle = ApplyStyle(stringBuilder, highlightingStyleRegistry, highlightingStyle, item.Tag, list);
					StringBuilder stringBuilder3 = stringBuilder;
					ITextSnapshot textSnapshot2 = snapshot;
					TextRange textRange2 = new TextRange(num, Math.Min(item.SnapshotRange.EndOffset, normalizedTextRange.EndOffset));
					AppendEscapedText(stringBuilder3, textSnapshot2.GetSubstring(textRange2, LineTerminator.CarriageReturnNewline));
					num = item.SnapshotRange.EndOffset;
				}
				highlightingStyle = ApplyStyle(stringBuilder, highlightingStyleRegistry, highlightingStyle, null, list);
				if (num < normalizedTextRange.LastOffset
					)
				{
					AppendEscapedText(stringBuilder, snapshot.GetSubstring(new TextRange(num, normalizedTextRange.LastOffset), LineTerminator.CarriageReturnNewline));
				}
			}
		}
		StringBuilder stringBuilder4 = new StringBuilder();
		stringBuilder4.Append(Module.a("a1kNXY0AkyruQKPc7h3M4crIOxx12TTbLL86dY9TCrhh99nQaJb60WQmWQIfzTgvqLk6gDkjIuH7fixvN0MtPdrwFhtI6QN3Y", 14));
		using (List<Color>.Enumerator enumerator3 = list.GetEnumerator())
		{
			while (enumerator3.MoveNext())
			{
				Color current2 = enumerator3.Current;
				stringBuilder4.AppendFormat(CultureInfo.InvariantCulture, Module.a("Z4vy10NUfkwxTTVwSObNAIpDHDO6CIhmm6EHXcZf", 14), new object[3]
				{
					current2.R,
					current2.G,
					current2.B
				});
			}
		}
		stringBuilder4.Append(Module.a("C8iAp1BKm7b20e5kbCZQNBkPiatiH7", 14));
		string result = string.Format(CultureInfo.InvariantCulture, Module.a("7RvdVnF0JiJQpBFcvWjJkLxPehATa2YR4HllEppVcwCvRNWrD2GxYG6Z9mStI9sDBa2aMK1C3P7qxdyaBKByB4ShgPnzJP", 14), Module.a("", 14), (FontFamily != null) ? (Module.a("kvpLFKuNFlrYGDVWM7cpuxkKRI", 14) + FontFamily + Module.a("QvxMST9GC21bHhxoWd", 14)) : string.Empty, stringBuilder4, (FontFamily != null) ? Module.a("p9Fv82EuEpEqGBF5E", 14) : string.Empty, (FontSizeInPoints > 0.1) ? (Module.a("FYbYiaKBrOoxif", 14) + Math.Round(FontSizeInPoints) * 2.0) : string.Empty, stringBuilder, Module.a("KvsrkdUYwdoL5cx2h", 14));
		switch (base.LineTerminator)
		{
		case LineTerminator.CarriageReturn:
			return result.Replace(Module.a("", 14), Module.a("wGCJxHogL1Cc03SnA8", 14));
		case LineTerminator.Newline:
			return result;
		default:
			return result.Replace(Module.a("", 14), Module.a("wGCJxHogL1Cc03SnA8", 14));
		}
	}

	private static void AppendEscapedText(StringBuilder builder, string value)
	{
		string text = value;
		for (int i = 0; i < text.Length; i++)
		{
			char c = text[i];
			switch (c)
			{
			case '\n':
				builder.Append(Module.a("MZYUO9sE7k3Wubs14BogfiXvlUq49yBa3XNFgvfUWqwTD", 4));
				continue;
			case '\r':
				continue;
			case '\\':
				builder.Append(Module.a("MZYUO9sE7k3Wubs14BogfiXvlUq49yBa3XNFgvfUWqwTD", 4));
				continue;
			case '{':
				builder.Append(Module.a("gxFMpknbpI7rN3eQIpLvH56KzD9bGXBunToZSz", 4));
				continue;
			case '}':
				builder.Append(Module.a("gxFMpknbpI7rN3eQIpLvH56KzD9bGXBunToZSz", 4));
				continue;
			}
			if (c > '\u00ff')
			{
				builder.Append(Module.a("F9rVamCFmcbOEaVlR9xkZjBU", 4));
				int num = c;
				builder.Append(num.ToString(CultureInfo.InvariantCulture));
				builder.Append(Module.a("qTJ43uA0pZ2IU6p6GARsjLuYMf", 4));
			}
			else
			{
				builder.Append(c);
			}
		}
	}

	private static IHighlightingStyle ApplyStyle(StringBuilder builder, IHighlightingStyleRegistry registry, IHighlightingStyle previousStyle, IClassificationTag tag, List<Color> colors)
	{
		IClassificationType classificationType = (tag != null) ? tag.ClassificationType : null;
		IHighlightingStyle style = (classificationType != null) ? HighlightStyleResolver.a(registry, tag, classificationType) : null;
		if (previousStyle == style)
		{
			return style;
		}
		if (previousStyle != null && !previousStyle.HasDefaultFormatting)
		{
			if (previousStyle.Bold == true)
			{
				builder.Append(Module.a("MZYUO9sE7k3Wubs14BogfiXvlUq49yBa3XNFgvfUWqwTD", 6));
			}
			if (previousStyle.Italic == true)
			{
				builder.Append(Module.a("MZYUO9sE7k3Wubs14BogfiXvlUq49yBa3XNFgvfUWqwTD", 6));
			}
			if (previousStyle.UnderlineStyle != HighlightingStyleLineStyle.Default && previousStyle.UnderlineStyle != HighlightingStyleLineStyle.None)
			{
				builder.Append(Module.a("MZYUO9sE7k3Wubs14BogfiXvlUq49yBa3XNFgvfUWqwTD", 6));
			}
			builder.Append(Module.a("MZYUO9sE7k3Wubs14BogfiXvlUq49yBa3XNFgvfUWqwTD", 6));
			builder.Append(Module.a("MZYUO9sE7k3Wubs14BogfiXvlUq49yBa3XNFgvfUWqwTD", 6));
		}
		if (style == null || style.HasDefaultFormatting)
		{
			return style;
		}
		SolidColorBrush solidColorBrush = style.Foreground as SolidColorBrush;
		Color item = (solidColorBrush != null && solidColorBrush.Color.A > 0) ? solidColorBrush.Color : Colors.Black;
		int num = colors.IndexOf(item) + 1;
		if (num == 0)
		{
			colors.Add(item);
			num = colors.Count;
		}
		builder.Append(Module.a("MZYUO9sE7k3Wubs14BogfiXvlUq49yBa3XNFgvfUWqwTD", 6) + num);
		if (style.Bold == true)
		{
			builder.Append(Module.a("MZYUO9sE7k3Wubs14BogfiXvlUq49yBa3XNFgvfUWqwTD", 6));
		}
		if (style.Italic == true)
		{
			builder.Append(Module.a("MZYUO9sE7k3Wubs14BogfiXvlUq49yBa3XNFgvfUWqwTD", 6));
		}
		if (style.UnderlineStyle != HighlightingStyleLineStyle.Default && style.UnderlineStyle != HighlightingStyleLineStyle.None)
		{
			builder.Append(Module.a("MZYUO9sE7k3Wubs14BogfiXvlUq49yBa3XNFgvfUWqwTD", 6));
		}
		builder.Append(Module.a("MZYUO9sE7k3Wubs14BogfiXvlUq49yBa3XNFgvfUWqwTD", 6));
		return style;
	}
}
