// Stands in for the editor document of the missing SyntaxEditor control: the text being edited, the
// file it came from and whether it changed since. It keeps line ends as line feeds and writes the
// terminator asked for on save. No WPF here, so it works anywhere.
using System;
using System.IO;
using System.Text;
using QuaneniaSoftware.Text;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor
{
	public class EditorDocument
	{
		private TextSnapshot currentSnapshot = new TextSnapshot(string.Empty);

		/// <summary>Raised after the text changed, from any source.</summary>
		public event EventHandler TextChanged;

		public TextSnapshot CurrentSnapshot
		{
			get { return currentSnapshot; }
		}

		/// <summary>The file last loaded or saved; null for a stream or a new text.</summary>
		public string FileName { get; set; }

		/// <summary>True once the text changed after the document was loaded; callers clear it after a save.</summary>
		public bool IsModified { get; set; }

		/// <summary>Replaces the whole text as an edit: the document counts as modified when the text differs.</summary>
		public void SetText(string text)
		{
			text = Normalize(text);
			if (text == currentSnapshot.Text)
			{
				return;
			}
			ChangeText(text);
			IsModified = true;
		}

		/// <summary>Loads a file (encoding from its byte order mark, else UTF-8) and returns the line end it used.</summary>
		public LineTerminator LoadFile(string path)
		{
			LineTerminator terminator;
			using (var stream = File.OpenRead(path))
			{
				terminator = Load(stream, Encoding.UTF8);
			}
			FileName = path;
			return terminator;
		}

		/// <summary>Loads text from a stream and returns the line end it used.</summary>
		public LineTerminator LoadFile(Stream stream, Encoding encoding)
		{
			LineTerminator terminator = Load(stream, encoding);
			FileName = null;
			return terminator;
		}

		/// <summary>Writes the text as UTF-8 with the given line end and remembers the file name.</summary>
		public void SaveFile(string path, LineTerminator lineTerminator)
		{
			File.WriteAllText(path, GetText(lineTerminator), new UTF8Encoding(false));
			FileName = path;
		}

		/// <summary>The text with each line feed replaced by the given terminator.</summary>
		private string GetText(LineTerminator lineTerminator)
		{
			return currentSnapshot.Text.Replace("\n", TerminatorText(lineTerminator));
		}

		private LineTerminator Load(Stream stream, Encoding encoding)
		{
			string text;
			using (var reader = new StreamReader(stream, encoding, true))
			{
				text = reader.ReadToEnd();
			}
			LineTerminator terminator = Detect(text);
			ChangeText(Normalize(text));
			IsModified = false;
			return terminator;
		}

		private void ChangeText(string text)
		{
			currentSnapshot = new TextSnapshot(text);
			if (TextChanged != null)
			{
				TextChanged(this, EventArgs.Empty);
			}
		}

		private static LineTerminator Detect(string text)
		{
			int index = text.IndexOfAny(new[] { '\r', '\n' });
			if (index < 0)
			{
				return LineTerminator.Default;
			}
			if (text[index] == '\n')
			{
				return LineTerminator.Newline;
			}
			return index + 1 < text.Length && text[index + 1] == '\n' ? LineTerminator.CarriageReturnNewline : LineTerminator.CarriageReturn;
		}

		internal static string Normalize(string text)
		{
			return (text ?? string.Empty).Replace("\r\n", "\n").Replace('\r', '\n');
		}

		private static string TerminatorText(LineTerminator lineTerminator)
		{
			switch (lineTerminator)
			{
				case LineTerminator.None:
					return string.Empty;
				case LineTerminator.System:
					return Environment.NewLine;
				case LineTerminator.CarriageReturn:
					return "\r";
				case LineTerminator.CarriageReturnNewline:
					return "\r\n";
				default:
					return "\n";
			}
		}
	}
}
