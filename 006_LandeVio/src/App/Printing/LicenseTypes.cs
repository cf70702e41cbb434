namespace App.Printing
{
    /// <summary>
    /// Outcome of validating a licence key string.
    /// </summary>
    internal enum LicenseStatus
    {
        Active,
        BadFormat,
        BadDashSpacing,
        BadChecksum
    }

    /// <summary>
    /// Edition a licence key value falls into.
    /// </summary>
    internal enum RegionCode
    {
        Unknown,
        DemoLicense,
        StandardStudio,
        ProStudio,
        StandardWi,
        MsQl,
        MsMl,
        CiQl,
        CiMl,
        Reserved
    }

    /// <summary>
    /// Base of the seat checks.
    /// </summary>
    internal abstract class SeatCheckBase
    {
    }

    /// <summary>
    /// Closed range of comparable values; both ends are included.
    /// </summary>
    internal sealed class Range<T> where T : System.IComparable<T>
    {
        public Range(T minimum, T maximum)
        {
            this.Minimum = minimum;
            this.Maximum = maximum;
        }

        public T Minimum { get; private set; }

        public T Maximum { get; private set; }

        public bool ContainsValue(T value)
        {
            return this.Minimum.CompareTo(value) <= 0 && value.CompareTo(this.Maximum) <= 0;
        }
    }
}
