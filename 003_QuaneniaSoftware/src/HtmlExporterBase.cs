using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation;
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Text;
using QuaneniaSoftware.Text.Exporters;
using System.Windows.Media;

internal abstract class HtmlExporterBase : TextExporterBase, 
	IHtmlTextExporter
{
	
	
	private string titl;

	
	protected abstract bool UsesPlainText
	{
		get;
	}

	protected abstract bool UsesHighlighting
	{
		get;
	}

	
	private static void AppendForeground(StringBuilder sb, 
		IHighlightingStyle style)
	{
		SolidColorBrush sb3 = style.Background as
			SolidColorBrush;
		if (sb3 != null && sb3.Color.A > 0)
		{
			sb.AppendFormat(CultureInfo.InvariantCulture, 
				"background-color:rgb({0},{1},{2});",
				sb3.Color.R,
				sb3.Color.G,
				sb3.Color.B);
		}

		SolidColorBrush sb2 = style.Foreground as
			SolidColorBrush;
		if (sb2 != null && sb2.Color.A > 0)
		{
			sb.AppendFormat(CultureInfo.InvariantCulture, 
				"color:rgb({0},{1},{2});",
				sb2.Color.R,
				sb2.Color.G,
				sb2.Color.B);
		}

		bool? flag = style.Bold;
		if (flag != null && flag==true)
		{
			sb.Append("font-weight:bold;");
		}

		bool? nullable2 = style.Italic;
		if (nullable2 != null && nullable2==true)
		{
			sb.Append("font-style:italic;");
		}

		if ((style.UnderlineStyle != 
				HighlightingStyleLineStyle.Default) &&
			(style.UnderlineStyle != 
				HighlightingStyleLineStyle.None))
		{
			sb.Append("text-decoration:underline;");
			return;
		}

		if ((style.StrikethroughStyle != 
				HighlightingStyleLineStyle.Default) &&
			(style.StrikethroughStyle != 
				HighlightingStyleLineStyle.None))
		{
			sb.Append("text-decoration:line-through;");
		}
	}

	private static void AppendTitle(StringBuilder sb, string text)
	{
		sb.Append(HtmlContentProvider.EscapeText(text, false));
	}

	private static IHighlightingStyle AppendTokenAndGetStyle(
		StringBuilder sb, IHighlightingStyleRegistry hsReg, 
		IHighlightingStyle style, IClassificationTag tag, 
		Dictionary<IHighlightingStyle, string[]> hsDic)
	{
		IClassificationType ct;
		if (tag != null)
		{
			ct = tag.ClassificationType;
		}
		else
		{
			ct = null;
		}

		IHighlightingStyle hs;
		if (ct != null)
		{
			hs = HighlightStyleResolver.ResolveStyle(hsReg, tag, ct);
		}
		else
		{
			hs = null;
		}

		if (hs != style)
		{
			if ((style != null) && 
				!style.HasDefaultFormatting)
			{
				sb.Append("</span>");
			}
			if (hs != null && 
				!hs.HasDefaultFormatting)
			{
				if (hsDic == null)
				{
					sb.Append("<span style=\"");
					AppendForeground(sb, hs);
					sb.Append("\">");
				}
				else
				{
					string cls = GetPlainKey(hsDic, ct.Key, hs);
					if (cls == null)
					{
						return null;
					}
					sb.AppendFormat(CultureInfo.InvariantCulture, 
						"<span class=\"{0}\">", cls);
				}
			}
		}
		return hs;
	}

	private static string GetPlainKey(
		Dictionary<IHighlightingStyle, string[]> hsDic, 
		string key, IHighlightingStyle style)
	{
		
		
		StringBuilder sb = new StringBuilder();
		
		
		StringBuilder sb2 = new StringBuilder();
		if (!string.IsNullOrEmpty(key))
		{
			for (int num = 0; num < key.Length; num++)
			{
				char ch=key[num];
				if (((ch >= 'a') && (ch <= 'z')) || 
				((ch >= 'A') && (ch <= 'Z')) || 
				((ch >= '0') && (ch <= '9')) || (ch == '-'))
				{
					sb.Append(ch);
					sb2.Append(ch);
				}
				else
				{
					int ch2 = ch;
					sb.Append("_" + 
						ch2.ToString("X2", 
						CultureInfo.InvariantCulture));
					sb2.Append("_" + 
						ch2.ToString("X2", 
						CultureInfo.InvariantCulture) + "_");
				}
			}

			hsDic[style] = new string[] { sb.ToString(), 
				sb2.ToString() };
			return sb2.ToString();
		}
		return null;
	}

	[SuppressMessage("Microsoft.Maintainability", 
		"CA1502:AvoidExcessiveComplexity")]
	public override string Export(ITextSnapshot snapshot, 
		ICollection<TextRange> textRanges)
	{
		if (snapshot == null)
		{
			throw new ArgumentNullException("snapshot");
		}
		if (textRanges == null)
		{
			throw new ArgumentNullException("textRanges");
		}
		if (textRanges.Count == 0)
		{
			return null;
		}
		IHighlightingStyleRegistry reg = 
			this.GetHighlightingStyleRegistry();
		if (reg == null)
		{
			reg = 
				AmbientHighlightingStyleRegistry.Instance;
		}
		IHighlightingStyleRegistry reg2 = reg;
		StringBuilder os = new StringBuilder();
		ICodeDocument cd = snapshot.Document as ICodeDocument;
		ITagger<ITokenTag> tf = null;
		if (cd != null)
		{
			cd.Properties.TryGetValue<ITagger<ITokenTag>>(
				typeof(ITagger<ITokenTag>), out tf);
		}
		
		ITagger<IClassificationTag> cf = 
			(tf as ITagger<IClassificationTag>);
		Dictionary<IHighlightingStyle, string[]> dic;
		if (this.UsesHighlighting)
		{
			dic = new Dictionary<IHighlightingStyle, 
				string[]>();
		}
		else
		{
			dic = null;
		}

		foreach (TextRange range in textRanges)
		{
			TextRange normalized = range.NormalizedTextRange;
			if (os.Length > 0)
			{
				AppendTitle(os, "\n");
			}

			IEnumerable<TagSnapshotRange<IClassificationTag>> tags = null;
			if (cf != null)
			{
				tags = cf.GetTags(
					new NormalizedTextSnapshotRangeCollection(
						new TextSnapshotRange[] { 
							new TextSnapshotRange(snapshot, normalized) }), 
					null);
			}

			if (tags == null)
			{
				AppendTitle(os, snapshot.GetSubstring(normalized, 
					LineTerminator.System));
				continue;
			}

			int offset = normalized.StartOffset;
			IHighlightingStyle style = null;
			foreach (TagSnapshotRange<IClassificationTag> tagRange in tags)
			{
				if ((tagRange.SnapshotRange.EndOffset <= 
						normalized.StartOffset) ||
					(tagRange.SnapshotRange.StartOffset >= 
						normalized.EndOffset))
				{
					continue;
				}

				if (offset < tagRange.SnapshotRange.StartOffset)
				{
					style = AppendTokenAndGetStyle(os, reg2, style, 
						null, dic);
					AppendTitle(os, snapshot.GetSubstring(
						new TextRange(offset, 
							tagRange.SnapshotRange.StartOffset), 
						LineTerminator.System));
					offset = tagRange.SnapshotRange.StartOffset;
				}

				style = AppendTokenAndGetStyle(os, reg2, style, 
					tagRange.Tag, dic);
				AppendTitle(os, snapshot.GetSubstring(
					new TextRange(offset, 
						Math.Min(tagRange.SnapshotRange.EndOffset, 
							normalized.EndOffset)), 
					LineTerminator.System));
				offset = tagRange.SnapshotRange.EndOffset;
			}

			style = AppendTokenAndGetStyle(os, reg2, style, null, dic);
			if (offset < normalized.LastOffset)
			{
				AppendTitle(os, snapshot.GetSubstring(
					new TextRange(offset, normalized.LastOffset), 
					LineTerminator.System));
			}
		}

		if (!this.UsesPlainText)
		{
			StringBuilder sb = new StringBuilder();
			sb.Append("<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML " + 
				"4.01 Transitional//EN\" \"http://www.w3.org/" + 
				"TR/html4/loose.dtd\">\r\n");
			sb.Append("<html>\r\n");
			sb.Append("  <head>\r\n");
			if (!string.IsNullOrEmpty(this.Title))
			{
				sb.Append("    <title>");
				AppendTitle(sb, this.Title);
				sb.Append("</title>\r\n");
			}
			if (this.UsesHighlighting)
			{
				sb.Append("    <style type=\"text/css\">\r\n");
				sb.Append(
					"      <!--\r\n");
				foreach (KeyValuePair<IHighlightingStyle, 
					string[]> pair in dic)
				{
					sb.Append("      ." + pair.Value[1] + " { ");
					AppendForeground(sb, 
						pair.Key);
					sb.Append(" }\r\n");
				}
				sb.Append("      -->\r\n");
				sb.Append("    </style>\r\n");
			}
			sb.Append("    </head>\r\n");
			sb.Append("    <body style=\"font-family:");
			sb.Append(" Courier New,Courier,Monospace;");
			sb.Append(" font-size:10pt;");
			sb.Append(" white-space:pre;\">\r\n");
			os.Insert(0, sb.ToString());
			os.Append("\r\n    </body>\r\n");
			os.Append("</html>");
		}

		string text = os.ToString().Replace("\r\n", "\n");
		switch (this.LineTerminator)
		{
			case LineTerminator.CarriageReturnLineFeed:
			{
				return text.Replace("\n", 
					"\r\n");
			}
			
			case LineTerminator.Newline:
			{
				return text;
			}
		}
		return text.Replace("\n", 
			Environment.NewLine);
	}

	public string Title
	{
		get
		{
			return this.titl;
		}
		set
		{
			this.titl = value;
		}
	}
}
