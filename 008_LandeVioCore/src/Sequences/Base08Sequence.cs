using System;


namespace LandeVio.Core.Sequences
{
	/// <summary>
	/// 8 進数の連番カウンターを表します。
	/// </summary>
	public sealed class Base08Sequence : SequenceBase
	{
		private string m_format = "D";	// 左側のゼロ埋めを行うように書式指定し、要素を文字列にして返します。

		/// <summary>
		/// <see cref="Base08Sequence"/> 型の新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="parameters"><see cref="LandeVio.Core.Sequences.SequenceParameters"/> 型のインスタンス。</param>
		public Base08Sequence(SequenceParameters parameters)
		{
			Initialize(parameters);
		}

		/// <summary>
		/// 指定した文字列を正規化された数値に変換します。
		/// </summary>
		/// <param name="value">正規化する値。</param>
		/// <returns>正規化した値。</returns>
		public override int NormalizeValue(string value)
		{
			// Octal text is parsed into its value, so "17" becomes 15.
			return Convert.ToInt32(value, 8);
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
			// Negative values come out as two's-complement octal digits.
			return Convert.ToString(current, 8);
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
			// The octal digits are read back as a decimal int so that "D" padding can be applied:
			// 15 gives "17", which "D4" turns into "0017".
			var value = (string)GetSequenceValue(current);
			// This round trip works only while the digit string fits in a long and contains no
			// sign.
			var val = long.Parse(value);

			return prefix + val.ToString(m_format) + suffix;
		}
	}
}
