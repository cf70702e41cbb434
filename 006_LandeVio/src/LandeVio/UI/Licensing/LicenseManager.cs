using App.Printing;
using Microsoft.Practices.Prism.Events;

namespace LandeVio.UI.Licensing
{
    /// <summary>
    /// Licence state of this build. It asks no key validator, so no key passes the test and
    /// the program stays unlicensed (trial, single seat, not networked). Setting a key announces the
    /// (unchanged) state through LicenseManagerEvent.
    /// </summary>
    public sealed class LicenseManager : ILicenseManager
    {
        private readonly IEventAggregator eventAggregator;

        public LicenseManager(IEventAggregator eventAggregator)
        {
            this.eventAggregator = eventAggregator;
        }

        public int Seats
        {
            get { return IsNetwork ? 1 : 0; }
        }

        public bool IsLicensed { get; private set; }

        public bool IsNetwork
        {
            get { return false; }
        }

        public bool IsTrial
        {
            get { return !IsLicensed; }
        }

        public bool TestLicenseKey(string licenseKey)
        {
            // No validator is asked in this build: no key is valid.
            return false;
        }

        public void SetLicenseKey(string licenseKey)
        {
            IsLicensed = !string.IsNullOrEmpty(licenseKey) && TestLicenseKey(licenseKey);
            eventAggregator.GetEvent<LicenseManagerEvent>().Publish(this);
        }
    }
}
