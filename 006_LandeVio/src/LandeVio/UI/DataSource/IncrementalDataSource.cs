namespace LandeVio.UI.DataSource
{
    using System;
    using System.Globalization;
    using LandeVio.UI.Core.Resources;

    /// <summary>
    /// A datasource that can be used to print an incrementing sequence 
    /// </summary>
    public sealed class IncrementalDataSource : IDataSource
    {
        /// <summary>
        /// Value for printing
        /// </summary>
        public int Value { get; set; }

        /// <summary>
        /// Use leading zeros in printing
        /// </summary>
        public bool UseLeadingZeros { get; set; }

        /// <summary>
        /// Number of digits for printing with leading zeros (if used)
        /// </summary>
        public int NumDigits { get; set; }

        /// <summary>
        /// Increment step
        /// </summary>
        public int Step { get; set; }

        /// <summary>
        /// Reset the sequence for each print job
        /// </summary>
        public bool ResetSequence { get; set; }

        /// <summary>
        /// Increment the sequence
        /// </summary>
        public void Increment()
        {
            // Step may be zero or negative. In the default unchecked context, going past
            // int.MaxValue wraps around to negative values.
            this.Value += this.Step;
        }

        /// <summary>
        /// Return the value as text, with or without leading zeros, depending on the rendering configuration
        /// </summary>
        /// <param name="flags">render flags</param>
        /// <returns>txt</returns>
        public string GetText(DrawCodes flags)
        {
            // When field codes are requested, a placeholder is returned instead of the number, and
            // the padding and case options are ignored.
            if ((flags & DrawCodes.FieldCodes) == DrawCodes.FieldCodes)
            {
                return Strings.General.IncrementFieldCode;
            }

            // Format "{0}" uses the current culture, with no group separators.
            string numValue = string.Format("{0}", this.Value);

            if (this.UseLeadingZeros)
            {
                var sign = this.Value < 0 ? NumberFormatInfo.CurrentInfo.NegativeSign : string.Empty;
                var len = numValue.Length - sign.Length;
                // Padding only ever lengthens the text. A value with NumDigits or more digits is
                // left as it is, for example 12345 with NumDigits 3 stays "12345", while 42 with
                // NumDigits 5 becomes "00042".
                if (len < this.NumDigits)
                {
                    var diff = this.NumDigits - len;
                    for (int i = 0; i < diff; i++)
                    {
                        numValue = numValue.Insert(sign.Length, "0");
                    }
                }
            }

            if (flags.HasFlag(DrawCodes.ForceUpperCase))
            {
                numValue = numValue.ToUpper(CultureInfo.InvariantCulture);
            }
            return numValue;
        }
    }
}
