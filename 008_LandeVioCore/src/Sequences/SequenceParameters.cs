/*
 * Holds the settings that SequenceBase.Initialize reads once to build a sequence. Nothing here
 * checks the values. Start and Stop are kept as text so that each subclass parses them in its own
 * number base through NormalizeValue. Initialize leaves the sequence uninitialized, so that
 * Generate yields nothing, when either one is null or empty or fails to parse.
 */
namespace LandeVio.Core.Sequences
{
	/// <summary>
	/// 連番カウンター 要素生成器の設定値を表します。
	/// </summary>
	public sealed class SequenceParameters
	{
		private string m_prefix;
		private string m_suffix;
		/// <summary>
		/// Kept as text because its character count, minus one when the parsed value is negative,
		/// sets the zero-fill width. For example, Start "001" and Stop "-50" give widths 3 and 2,
		/// so the width is 3.
		/// </summary>
		private string m_start;
		private string m_stop;
		/// <summary>
		/// When reverse order is set, Initialize swaps Start and Stop and negates a positive
		/// increment. An increment of zero makes Generate yield nothing.
		/// </summary>
		private int m_increment;
		/// <summary>
		/// Generate emits each value this many times in a row, so zero or a negative value yields
		/// nothing.
		/// </summary>
		private int m_repeat;
		/// <summary>
		/// The whole run from start to stop is emitted this many times, and zero or a negative
		/// value yields nothing.
		/// </summary>
		private int m_sets;
		private bool m_fillLeadingZeros;
		private bool m_reverseOrder;
		
		/// <summary>
		/// プレフィックスを取得、設定します。
		/// </summary>
		/// <value>プレフィックス。</value>
		public string Prefix
		{
			get { return m_prefix; }
			set { m_prefix = value; }
		}

		/// <summary>
		/// サフィックスを取得、設定します。
		/// </summary>
		/// <value>サフィックス。</value>
		public string Suffix
		{
			get { return m_suffix; }
			set { m_suffix = value; }
		}

		/// <summary>
		/// 数列における開始の値を取得、設定します。
		/// </summary>
		/// <value>数列における開始の値。ただし、この値の左右にある、符号とプレフィックス、サフィックスは含まれません。</value>
		public string Start
		{
			get { return m_start; }
			set { m_start = value; }
		}

		/// <summary>
		/// 数列における終了の値を取得、設定します。
		/// </summary>
		/// <value>数列における終了の値。ただし、この値の左右にある、符号とプレフィックス、サフィックスは含まれません。</value>
		public string Stop
		{
			get { return m_stop; }
			set { m_stop = value; }
		}

		/// <summary>
		/// 開始の値から終了の値までの増加分を取得、設定します。
		/// </summary>
		/// <value>開始の値から終了の値までの増加分。</value>
		public int Increment
		{
			get { return m_increment; }
			set { m_increment = value; }
		}

		/// <summary>
		/// 連番の値の繰り返し数を取得、設定します。
		/// </summary>
		/// <value>連番の値の繰り返し数。</value>
		public int Repeat
		{
			get { return m_repeat; }
			set { m_repeat = value; }
		}

		/// <summary>
		/// 開始の値から終了の値までの数列全体を繰り返すセット数を取得、設定します。
		/// </summary>
		/// <value>開始の値から終了の値までの数列全体を繰り返すセット数。</value>
		public int Sets
		{
			get { return m_sets; }
			set { m_sets = value; }
		}

		/// <summary>
		/// 左側にゼロを埋めるか否かを取得、設定します。
		/// </summary>
		/// <value>true:ゼロを埋める。false:ゼロを埋めない。</value>
		public bool IsFillLeadingZeros
		{
			get { return m_fillLeadingZeros; }
			set { m_fillLeadingZeros = value; }
		}

		/// <summary>
		/// 終了の値から開始の値へのカウントダウンの順序であるか否かを取得、設定します。
		/// </summary>
		/// <value>true:カウントダウン順序。false:カウントアップ順序。</value>
		public bool IsReverseOrder
		{
			get { return m_reverseOrder; }
			set { m_reverseOrder = value; }
		}
	}
}
