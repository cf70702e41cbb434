/// <summary>Provides functionality to export text to the Unicode text clipboard data format.</summary>
internal class TextClipboardFormat : HtmlExporterBase {
	
	/// <summary>
	/// Gets a value indicating the DataFormat that represents this clipboard format.
	/// </summary>
	/// <value>The DataFormat that represents this clipboard format.</value>
	public override string DataFormat {
		get { return System.Windows.DataFormats.UnicodeText; }
	}

	/// <summary>
	/// Gets a value indicating whether plain text is exported.
	/// </summary>
	/// <value><c>true</c> if plain text is exported; otherwise, <c>false</c>.</value>
	protected override bool UsesPlainText {
		get { return false; }
	}

	/// <summary>
	/// Gets a value indicating whether highlighting is exported.
	/// </summary>
	/// <value><c>true</c> if highlighting is exported; otherwise, <c>false</c>.</value>
	protected override bool UsesHighlighting {
		get { return true; }
	}
}
