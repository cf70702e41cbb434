// Stands in for QuaneniaSoftware.Text.LineTerminator of the missing text-model library: the line
// end a document's text is read or written with.
namespace QuaneniaSoftware.Text
{
	public enum LineTerminator
	{
		/// <summary>Lines are joined with no terminator.</summary>
		None,
		/// <summary>The document's own terminator, a line feed.</summary>
		Default,
		/// <summary>Environment.NewLine.</summary>
		System,
		/// <summary>"\r".</summary>
		CarriageReturn,
		/// <summary>"\n".</summary>
		Newline,
		/// <summary>"\r\n".</summary>
		CarriageReturnNewline,
		/// <summary>"\r\n" under its other name.</summary>
		CarriageReturnLineFeed = CarriageReturnNewline
	}
}
