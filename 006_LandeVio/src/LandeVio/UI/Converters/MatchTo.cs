using System.Globalization;

namespace LandeVio.UI.Converters
{
    /// <summary>
    /// Convert to a provided value if a source value matches the source to match.
    /// </summary>
    /// <typeparam name="TFrom">The source type.</typeparam>
    /// <typeparam name="TTo">The target type.</typeparam>
    public sealed class MatchTo<TFrom, TTo> : To<TFrom, TTo>
    {
        /// <summary>
        /// Gets sets the value to match the source value to determine if the source matches the
        /// <see cref="MatchValue"/>.
        /// </summary>
        public TFrom ValueToMatch { get; set; }

        /// <summary>
        /// Gets sets the value to return if the source value matches the <see cref="ValueToMatch"/>.
        /// </summary>
        public TTo MatchValue { get; set; }

        /// <summary>
        /// Gets sets the value to return if the source value does not match the
        /// <see cref="ValueToMatch"/>.
        /// </summary>
        public TTo MismatchValue { get; set; }

        public override TTo Convert(TFrom @from, CultureInfo culture)
        {
            // Equality is decided by the source value's own Equals, so any source not equal to
            // ValueToMatch yields MismatchValue.
            return from.Equals(ValueToMatch) ? MatchValue : MismatchValue;
        }
    }
}
