namespace LandeVio.Core.Extensions
{
	using System;
	using System.Collections.Generic;
	using System.Globalization;
	using System.Text;

	/// <summary>
	/// String helpers: formatting, truncation and splitting one line of an imported text file into
	/// fields (delimited or fixed length).
	/// </summary>
	public static class StringExtensions
	{
		/// <summary>Same as <see cref="string.Format(IFormatProvider, string, object[])"/> with the current culture.</summary>
		public static string Format(this string format, params object[] args)
		{
			return string.Format(CultureInfo.CurrentCulture, format, args);
		}

		/// <summary>Cuts the text to at most <paramref name="length"/> characters; null stays null.</summary>
		public static string MaximumLength(this string text, int length)
		{
			if (text == null || text.Length <= length)
			{
				return text;
			}
			return text.Substring(0, Math.Max(length, 0));
		}

		/// <summary>
		/// Splits a line at every character selected by <paramref name="seperators"/> (Other adds the
		/// characters of <paramref name="otherDelimiter"/>). Inside a pair of qualifier quotes a
		/// delimiter is kept as text; a doubled qualifier inside quotes stands for one quote
		/// character. The qualifier quotes themselves are removed.
		/// </summary>
		public static string[] ParseDelimited(this string line, TextQualifier qualifier, Seperators seperators, string otherDelimiter)
		{
			var delimiters = new List<char>();
			if ((seperators & Seperators.Tab) == Seperators.Tab)
			{
				delimiters.Add('\t');
			}
			if ((seperators & Seperators.Space) == Seperators.Space)
			{
				delimiters.Add(' ');
			}
			if ((seperators & Seperators.Comma) == Seperators.Comma)
			{
				delimiters.Add(',');
			}
			if ((seperators & Seperators.SemiColon) == Seperators.SemiColon)
			{
				delimiters.Add(';');
			}
			if ((seperators & Seperators.Other) == Seperators.Other && !string.IsNullOrEmpty(otherDelimiter))
			{
				delimiters.AddRange(otherDelimiter);
			}

			char? quote = null;
			if (qualifier == TextQualifier.SingleQuote)
			{
				quote = '\'';
			}
			else if (qualifier == TextQualifier.DoubleQuote)
			{
				quote = '"';
			}

			var fields = new List<string>();
			var current = new StringBuilder();
			bool quoted = false;
			string text = line ?? string.Empty;
			for (int i = 0; i < text.Length; i++)
			{
				char c = text[i];
				if (quote.HasValue && c == quote.Value)
				{
					if (quoted && i + 1 < text.Length && text[i + 1] == quote.Value)
					{
						current.Append(c);
						i++;
					}
					else
					{
						quoted = !quoted;
					}
				}
				else if (!quoted && delimiters.Contains(c))
				{
					fields.Add(current.ToString());
					current.Length = 0;
				}
				else
				{
					current.Append(c);
				}
			}
			fields.Add(current.ToString());
			return fields.ToArray();
		}

		/// <summary>
		/// Cuts a line into fields at the given column positions (sorted, zero based): with
		/// positions 3 and 5, "abcdefgh" gives "abc", "de", "fgh". Positions past the end give
		/// empty fields.
		/// </summary>
		public static string[] ParseFixedLength(this string line, int[] positions)
		{
			string text = line ?? string.Empty;
			var fields = new List<string>();
			int start = 0;
			foreach (int position in positions ?? new int[0])
			{
				int end = Math.Min(Math.Max(position, start), text.Length);
				fields.Add(start < text.Length ? text.Substring(start, end - start) : string.Empty);
				start = Math.Max(start, position);
			}
			fields.Add(start < text.Length ? text.Substring(start) : string.Empty);
			return fields.ToArray();
		}
	}
}
