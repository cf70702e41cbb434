using System;
using System.Text;

namespace LandeVio.Core
{
	/// <summary>
	/// A number written in base 36 (digits 0-9 then A-Z, upper case; lower case is read too).
	/// A leading '-' marks a negative value.
	/// </summary>
	[Serializable]
	public struct Base36
	{
		private const string Digits = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

		private readonly long m_value;

		public Base36(string value)
		{
			m_value = Decode(value);
		}

		public Base36(long value)
		{
			m_value = value;
		}

		/// <summary>The value as a number.</summary>
		public long NumericValue
		{
			get { return m_value; }
		}

		/// <summary>The value written in base 36, without padding.</summary>
		public string Value
		{
			get { return ToString(0); }
		}

		/// <summary>Writes the value in base 36, left-padded with zeros to <paramref name="padWidth"/> digits (the sign is not counted).</summary>
		public string ToString(int padWidth)
		{
			var builder = new StringBuilder();
			ulong rest = m_value < 0 ? (ulong)(-(m_value + 1)) + 1 : (ulong)m_value;
			do
			{
				builder.Insert(0, Digits[(int)(rest % 36)]);
				rest /= 36;
			}
			while (rest > 0);
			if (builder.Length < padWidth)
			{
				builder.Insert(0, "0", padWidth - builder.Length);
			}
			if (m_value < 0)
			{
				builder.Insert(0, '-');
			}
			return builder.ToString();
		}

		public static explicit operator Base36(string value)
		{
			return new Base36(value);
		}

		public static explicit operator Base36(int value)
		{
			return new Base36(value);
		}

		private static long Decode(string value)
		{
			if (value == null)
			{
				throw new ArgumentNullException("value");
			}
			string text = value.Trim().ToUpperInvariant();
			bool negative = text.StartsWith("-", StringComparison.Ordinal);
			if (negative)
			{
				text = text.Substring(1);
			}
			if (text.Length == 0)
			{
				throw new FormatException("Empty base 36 value.");
			}
			long result = 0;
			foreach (char c in text)
			{
				int digit = Digits.IndexOf(c);
				if (digit < 0)
				{
					throw new FormatException("Invalid base 36 digit '" + c + "'.");
				}
				result = checked(result * 36 + digit);
			}
			return negative ? -result : result;
		}
	}
}
