using System;

namespace LandeVio.Core.Sequences
{
	/// <summary>
	/// 16 進数の連番カウンターを表します。
	/// </summary>
	public sealed class Base16Sequence : SequenceBase
	{
		/// <summary>
		/// "X" gives upper case and "x" lower case; padding appends the width, as in "X4", so 255
		/// prints as "00FF".
		/// </summary>
		private string m_format = "X";	// 左側のゼロ埋めを行うように書式指定し、要素を文字列にして返します。

		/// <summary>
		/// <see cref="Base16Sequence"/> 型の新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="parameters"><see cref="LandeVio.Core.Sequences.SequenceParameters"/> 型のインスタンス。</param>
		/// <param name="useLowerCase">16 進数の英字を小文字で表すか否か。</param>
		public Base16Sequence(SequenceParameters parameters, bool useLowerCase)
		{
			// Set before Initialize, because PrepareFillLeadingZeros appends the width to this
			// format.
			if (useLowerCase)
			{
				m_format = "x";
			}

			Initialize(parameters);
		}

		/// <summary>
		/// 指定した文字列を正規化された数値に変換します。
		/// </summary>
		/// <param name="value">正規化する値。</param>
		/// <returns>正規化した値。</returns>
		public override int NormalizeValue(string value)
		{
			// Parses hex text, so "FF" becomes 255; a "0x" prefix is also accepted.
			return Convert.ToInt32(value, 16);
		}
		
		/// <summary>
		/// サブ クラスに対して左側のゼロ埋めのための準備を行うように通知します。
		/// このメソッドは、開始から終了までの列挙時には呼ばれません。
		/// </summary>
		/// <param name="length">要素を文字列に変換した時の文字数。ただし、符号とプレフィックス、サフィックスは含まれません。</param>
		protected override void PrepareFillLeadingZeros(int length)
		{
			// ReSharper disable FormatStringProblem
			m_format = string.Concat(m_format, length);
			// ReSharper restore FormatStringProblem
		}

		/// <summary>
		/// プレフィックスやサフィックスを付けない要素の値を返します。
		/// </summary>
		/// <param name="current">現在の要素。</param>
		/// <returns>プレフィックスやサフィックスなしの要素の文字列表現。</returns>
		protected override object GetSequenceValue(int current)
		{
			return current.ToString(m_format);
		}

		/// <summary>
		/// プレフィックスやサフィックスを付けた要素の値を返します。
		/// </summary>
		/// <param name="prefix">前につける値。</param>
		/// <param name="current">現在の要素。</param>
		/// <param name="suffix">後ろにつける値。</param>
		/// <returns>プレフィックス、サフィックスありの要素の文字列表現。</returns>
		protected override object GetSequenceValue(string prefix, int current, string suffix)
		{
			return prefix + current.ToString(m_format) + suffix;
		}
	}
}
