namespace LandeVio.Core.Sequences
{
    /// <summary>
    /// 36 進数の連番カウンターを表します。
    /// </summary>
    public sealed class Base36Sequence : SequenceBase
    {
        /// <summary>
        /// Stores the pad width rather than a format string, and it stays 0 when padding is off.
        /// </summary>
        private int m_format;

        /// <summary>
        /// <see cref="Base36Sequence"/> 型の新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="parameters"><see cref="LandeVio.Core.Sequences.SequenceParameters"/> 型のインスタンス。</param>
        public Base36Sequence(SequenceParameters parameters)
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
            Base36 base36 = (Base36)value;
            // The numeric value is cast to int, so larger values are truncated.
            return (int)base36.NumericValue;
        }

        /// <summary>
        /// サブ クラスに対して左側のゼロ埋めのための準備を行うように通知します。
        /// このメソッドは、開始から終了までの列挙時には呼ばれません。
        /// </summary>
        /// <param name="length">要素を文字列に変換した時の文字数。ただし、符号とプレフィックス、サフィックスは含まれません。</param>
        protected override void PrepareFillLeadingZeros(int length)
        {
            m_format = length;
        }

        /// <summary>
        /// プレフィックスやサフィックスを付けない要素の値を返します。
        /// </summary>
        /// <param name="current">現在の要素。</param>
        /// <returns>プレフィックスやサフィックスなしの要素の文字列表現。</returns>
        protected override object GetSequenceValue(int current)
        {
            // The unpadded text of the value is returned in native mode.
            return ((Base36)current).Value;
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
            Base36 value = (Base36)current;
            // The pad width is passed to Base36.ToString.
            return prefix + value.ToString(m_format) + suffix;
        }
    }
}
