/*
 * Carries the outcome of a license check and is built only through two factories: FromStatus
 * records a bare status, and FromLicense records an active license with its text, its key text and
 * the key's numeric value.
 */
using LandeVio.Core;

namespace App.Printing
{
    internal sealed class LicenseInfo
    {
        private LicenseInfo()
        {

        }

        public int KeyValue { get; private set; }
        public string KeyString { get; private set; }
        public string LicenseString { get; private set; }


        public bool IsValid
        {
            get { return Status == LicenseStatus.Active; }
        }

        public LicenseStatus Status { get; private set; }

        internal static LicenseInfo FromStatus(LicenseStatus status)
        {
            LicenseInfo info = new LicenseInfo();
            info.Status = status;
            return info;
        }

        internal static LicenseInfo FromLicense(string licenseString, string keyString)
        {
            LicenseInfo info = new LicenseInfo();
            info.Status = LicenseStatus.Active;
            info.LicenseString = licenseString;
            info.KeyString = keyString;
            // The key's Base36 numeric value is cast to int here, and RegionLookup.GetRegion
            // matches this number against its ranges to find the license kind.
            info.KeyValue = (int)new Base36(keyString).NumericValue;
            return info;
        }
    }
}
