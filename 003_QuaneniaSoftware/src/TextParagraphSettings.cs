using System;
using System.Windows;
using System.Windows.Media.TextFormatting;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting;

internal class TextParagraphSettings : TextParagraphProperties
{
	private double incrementalTab;

	private TextFormattingRunProperties runProperties;

	public sealed override bool FirstLineInParagraph => false;

	public sealed override FlowDirection FlowDirection => FlowDirection.LeftToRight;

	public sealed override TextWrapping TextWrapping => TextWrapping.Wrap;

	public sealed override double Indent => 0.0;

	public sealed override double LineHeight => 0.0;

	public sealed override TextRunProperties DefaultTextRunProperties => runProperties;

	public sealed override TextMarkerProperties TextMarkerProperties => null;

	public sealed override double DefaultIncrementalTab => incrementalTab;

	public sealed override TextAlignment TextAlignment => TextAlignment.Left;

	public TextParagraphSettings(TextFormattingRunProperties runProperties, double incrementalTab)
	{
		if (runProperties == null || double.IsNaN(incrementalTab) || !(incrementalTab > 0.0))
		{
			throw new ArgumentNullException(Module.a("0", 19));
		}
		this.runProperties = runProperties;
		this.incrementalTab = incrementalTab;
	}
}
