using System;

namespace LandeVio.Core.Sequences
{
	/// <summary>
	/// 10 進数で、連番カウンター 要素生成器の実装クラスです。
	/// </summary>
	public sealed class Base10Sequence : SequenceBase
	{
		/// <summary>
		/// With zero padding of length 4, the format becomes "D4", so 7 prints as "0007" and -7 as
		/// "-0007".
		/// </summary>
		private string m_format = "D";	// 左側のゼロ埋めを行うように書式指定し、要素を文字列にして返します。

		/// <summary>
		/// <see cref="Base10Sequence"/> 型の新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="parameters"><see cref="LandeVio.Core.Sequences.SequenceParameters"/> 型のインスタンス。</param>
		public Base10Sequence(SequenceParameters parameters)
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
			// Uses the current culture; text that is not a number throws, and Initialize catches
			// the exception.
			return Convert.ToInt32(value);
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
			// Returns the boxed int, not a string, in native mode.
			return current;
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
