using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using QuaneniaSoftware.Text;

/// <summary>Provides functionality to export text to the HTML clipboard data format.</summary>
internal class HtmlClipboardFormat : ClipboardFormatBase {
	
	/// <summary>
	/// Gets a value indicating the DataFormat that represents this clipboard format.
	/// </summary>
	/// <value>The DataFormat that represents this clipboard format.</value>
	public override string DataFormat {
		get { return System.Windows.DataFormats.Html; }
	}

	/// <summary>
	/// Converts the specified text ranges to CF_HTML format.
	/// </summary>
	/// <param name="snapshot">An <see cref="ITextSnapshot"/> containing the text to export.</param>
	/// <param name="textRanges">A collection of <see cref="TextRange"/> to merge to CF_HTML format.</param>
	/// <returns>A string containing the CF_HTML data.</returns>
	public override string Export(ITextSnapshot snapshot, ICollection<TextRange> textRanges) {
		// Define CF_HTML header elements
		const string HEADER = "Version:1.0" + "\x000D\x000A" +
			"StartHTML:#########" + "\x000D\x000A" +
			"EndHTML:#########" + "\x000D\x000A" +
			"StartFragment:#########" + "\x000D\x000A" +
			"EndFragment:#########" + "\x000D\x000A";
		const string HTML_START = "<html>\r\n";
		const string HTML_END = "</html>";
		const string BODY_START = "<body>\r\n";
		const string BODY_END = "\r\n</body>";
		const string FRAGMENT_START = "<!--StartFragment -->";
		const string FRAGMENT_END = "<!--EndFragment -->";

		// Get the fragment for the text ranges
		string fragment = FRAGMENT_START + base.Export(snapshot, textRanges) + FRAGMENT_END;

		// Create a StringBuilder to build up the full HTML fragment
		StringBuilder builder = new StringBuilder();
		builder.Append(HEADER);

		// Determine where to begin HTML to get the correct count
		int startHtml = builder.Length;

		builder.Append(HTML_START);
		builder.Append(BODY_START);

		// Determine where the fragment begins to get the correct count
		int startFragment = builder.Length;
		builder.Append(fragment);
		int endFragment = builder.Length;

		builder.Append(BODY_END);
		builder.Append(HTML_END);

		// Determine where to end the HTML to get the correct count
		int endHtml = builder.Length;

		// Add in all missing positional data
		builder.Replace("StartHTML:#########", string.Format(CultureInfo.InvariantCulture, "StartHTML:{0,9}", startHtml));
		builder.Replace("EndHTML:#########", string.Format(CultureInfo.InvariantCulture, "EndHTML:{0,9}", endHtml));
		builder.Replace("StartFragment:#########", string.Format(CultureInfo.InvariantCulture, "StartFragment:{0,9}", startFragment));
		builder.Replace("EndFragment:#########", string.Format(CultureInfo.InvariantCulture, "EndFragment:{0,9}", endFragment));

		// Return the complete CF_HTML text string
		return builder.ToString();
	}
}
