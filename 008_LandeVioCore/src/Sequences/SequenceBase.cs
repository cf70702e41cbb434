using System.Collections.Generic;
using Common.Logging;

namespace LandeVio.Core.Sequences
{
	/// <summary>
	/// 連番カウンター 要素生成器の基底クラスです。
	/// </summary>
	public abstract class SequenceBase
	{
		private string m_prefix;
		private string m_suffix;

		private int m_start;
		private int m_stop;
		private int m_increment;
		private int m_repeat;
		private int m_sets;

		private bool m_fillLeadingZerosEnabled;
		private bool m_reverseOrderEnabled;
		private int m_fillLeadingZerosLength;
		private bool m_initialized;
		private bool m_nativeInt;

		/// <summary>
		/// <see cref="SequenceBase"/> 型の新しいインスタンスを初期化します。
		/// </summary>
		protected SequenceBase() { }

		/// <summary>
		/// 指定した文字列を正規化された数値に変換します。
		/// </summary>
		/// <param name="value">正規化する値。</param>
		/// <returns>正規化した値。</returns>
		public abstract int NormalizeValue(string value);

		/// <summary>
		/// サブ クラスに対して左側のゼロ埋めのための準備を行うように通知します。
		/// このメソッドは、開始から終了までの列挙時には呼ばれません。
		/// </summary>
		/// <param name="length">要素を文字列に変換した時の文字数。ただし、符号とプレフィックス、サフィックスは含まれません。</param>
		protected abstract void PrepareFillLeadingZeros(int length);

		/// <summary>
		/// サブ クラスに対して、プレフィックスやサフィックスを付けない要素の値を要求します。
		/// </summary>
		/// <param name="current">現在の要素。</param>
		/// <returns>プレフィックスやサフィックスなしの要素の文字列表現。</returns>
		protected abstract object GetSequenceValue(int current);

		/// <summary>
		/// サブ クラスに対して、プレフィックスやサフィックスを付けた要素の値を要求します。
		/// </summary>
		/// <param name="prefix">前につける値。</param>
		/// <param name="current">現在の要素。</param>
		/// <param name="suffix">後ろにつける値。</param>
		/// <returns>プレフィックス、サフィックスありの要素の文字列表現。</returns>
		protected abstract object GetSequenceValue(string prefix, int current, string suffix);

		/// <summary>
		/// 初期化されているか否かを取得、設定します。
		/// </summary>
		/// <value>初期化されているか否かを表す値。</value>
		public bool IsInitialized
		{
			get { return m_initialized; }
			private set { m_initialized = value; }
		}

		/// <summary>
		/// プレフィックス、サフィックス、ゼロ埋めを使わず、要素の値をそのまま返すか否かを表す値を取得、設定します。
		/// </summary>
		/// <value>
		/// true:要素の値をそのまま返す。
		/// false:プレフィックス、サフィックス、書式を適用した文字列を返す。
		/// </value>
		public bool IsNativeInt
		{
			get { return m_nativeInt; }
			private set { m_nativeInt = value; }
		}

		/// <summary>
		/// このインスタンスを指定した <see cref="LandeVio.Core.Sequences.SequenceParameters">SequenceParameters</see> で初期化します。
		/// </summary>
		/// <param name="parameters"><see cref="LandeVio.Core.Sequences.SequenceParameters">SequenceParameters</see> オブジェクト。</param>
		protected void Initialize(SequenceParameters parameters)
		{
			// プレフィックスとサフィックスがなければ、要素の値をそのまま返す。
			m_prefix = parameters.Prefix;
			m_suffix = parameters.Suffix;
			// Native mode is the default only when there is no prefix and no suffix; zero padding
			// turns it off again below.
			if (string.IsNullOrEmpty(m_prefix) && string.IsNullOrEmpty(m_suffix))
			{
				IsNativeInt = true;
			}

			// Missing start or stop leaves the instance uninitialized, and Generate then yields
			// nothing.
			if (!string.IsNullOrEmpty(parameters.Start))
			{
				if (!string.IsNullOrEmpty(parameters.Stop))
				{
					// Any parse failure is swallowed and IsInitialized stays false, but fields
					// assigned before the failure keep their values.
					try
					{
						m_start = NormalizeValue(parameters.Start);
						m_stop = NormalizeValue(parameters.Stop);
						m_increment = parameters.Increment;
						m_repeat = parameters.Repeat;
						m_sets = parameters.Sets;
						m_fillLeadingZerosEnabled = parameters.IsFillLeadingZeros;
						m_reverseOrderEnabled = parameters.IsReverseOrder;

						if (m_fillLeadingZerosEnabled)
						{
							int startLength = parameters.Start.Length;
							int stopLength = parameters.Stop.Length;

							// ゼロ埋めのため、書式を適用した文字列を返す。
							IsNativeInt = false;

							if (m_start < 0)
							{
								// The sign is not counted in the pad width: "-05" and "12" both
								// give a width of 2.
								startLength--;
							}

							if (m_stop < 0)
							{
								stopLength--;
							}

							// Width comes from the typed text, not from the value: start "007" and
							// stop "12" pad to 3 digits.
							m_fillLeadingZerosLength = System.Math.Max(startLength, stopLength);

							// サブ クラスに対して左側のゼロ埋めのための準備を行うように通知します。
							PrepareFillLeadingZeros(m_fillLeadingZerosLength);
						}

						if (m_reverseOrderEnabled)
						{
							int temp = m_start;
							m_start = m_stop;
							m_stop = temp;

							// A positive step is negated so that the loop counts down from the
							// swapped start; a step that is already negative is kept.
							if (m_increment > 0)
							{
								m_increment = -m_increment;
							}
						}

						IsInitialized = true;
					}
					catch
					{
						// Nothing to do
					}
				}
			}
		}

		/// <summary>
		/// 要素を順に取り出す列挙子を返します。
		/// </summary>
		/// <returns>列挙子。</returns>
		public IEnumerable<object> Generate()
		{
			// An increment of 0 would never move i, so it is refused and yields nothing, as a start
			// or stop that does not parse does.
			if (IsInitialized && m_increment != 0)
			{
				// Zero or negative Sets, or Repeat, yields an empty sequence.
				for (int sets = 0; sets < m_sets; sets++)
				{
					for (int i = m_start; CheckCondition(i); i += m_increment)
					{
						for (int j = 0; j < m_repeat; j++)
						{
							if (IsNativeInt)
							{
								yield return GetSequenceValue(i);
							}
							else
							{
								yield return GetSequenceValue(m_prefix, i, m_suffix);
							}
						}
					}
				}
			}
		}

		private bool CheckCondition(int current)
		{
			// Negative steps count down, so the loop stops once the value drops below stop.
			if (m_reverseOrderEnabled || m_increment < 0)
			{
				return current >= m_stop;
			}

			return current <= m_stop;
		}

		/// <summary>
		/// 値を、数値を文字列にして返します。
		/// </summary>
		/// <param name="normalizedValue">正規化された値。</param>
		/// <returns>数値を文字列にして返す値。</returns>
		public string ConvertValue(int normalizedValue)
		{
			// Always uses the formatted overload with empty affixes, so padding applies even in
			// native mode.
			var val = GetSequenceValue(string.Empty, normalizedValue, string.Empty).ToString();
			log.Debug(m => m("連番値変換結果: {0}->{1}", normalizedValue, val));
			return val;
		}

		private static readonly ILog log = LogManager.GetCurrentClassLogger();
	}
}
