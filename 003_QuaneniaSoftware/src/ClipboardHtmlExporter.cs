using System.Windows;

internal class ClipboardHtmlExporter : HtmlExporterBase
{
	public override string DataFormat
	{
		get
		{
			return DataFormats.Html;
		}
	}

	protected override bool UsesPlainText
	{
		get {  return false; }
	}

	protected override bool UsesHighlighting
	{
		get { return false; }
	}
}
