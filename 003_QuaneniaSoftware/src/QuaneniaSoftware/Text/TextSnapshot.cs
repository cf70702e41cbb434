// Stands in for the text snapshot of the missing text-model library: the document's text as it
// stood at one moment (Text, Length). A new snapshot is made on every change.
namespace QuaneniaSoftware.Text
{
	public sealed class TextSnapshot
	{
		internal TextSnapshot(string text)
		{
			Text = text ?? string.Empty;
		}

		/// <summary>The text, with every line ending as a line feed.</summary>
		public string Text { get; private set; }

		public int Length
		{
			get { return Text.Length; }
		}
	}
}
