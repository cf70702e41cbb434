namespace LandeVio.Core
{
	/// <summary>
	/// The choices made in the text import dialog: which file, from which line, and how each line
	/// splits into fields (delimited, or cut at fixed positions).
	/// </summary>
	public sealed class ImportTextOptions
	{
		public ImportTextOptions(string path, int firstRow, ImportType importType, Seperators seperators, string otherDelimiter,
		                         TextQualifier textQualifier, Encoding encoding, int[] positions)
		{
			Path = path;
			FirstRow = firstRow;
			ImportType = importType;
			Seperators = seperators;
			OtherDelimiter = otherDelimiter;
			TextQualifier = textQualifier;
			Encoding = encoding;
			Positions = positions;
		}

		public string Path { get; private set; }

		/// <summary>Number of lines skipped at the top of the file.</summary>
		public int FirstRow { get; private set; }

		public ImportType ImportType { get; private set; }

		public Seperators Seperators { get; private set; }

		/// <summary>The characters used as delimiters when <see cref="Seperators"/> holds Other.</summary>
		public string OtherDelimiter { get; private set; }

		public TextQualifier TextQualifier { get; private set; }

		public Encoding Encoding { get; private set; }

		/// <summary>Column positions at which a fixed length line is cut.</summary>
		public int[] Positions { get; private set; }
	}
}
