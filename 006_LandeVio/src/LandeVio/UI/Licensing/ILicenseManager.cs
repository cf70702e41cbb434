namespace LandeVio.UI.Licensing
{
    /// <summary>
    /// License state; TestLicenseKey checks a key without storing it, and SetLicenseKey stores it.
    /// </summary>
    public interface ILicenseManager
    {
        int Seats { get; }
        bool IsLicensed { get; }
        bool IsNetwork { get; }
        bool IsTrial { get; }
        bool TestLicenseKey(string licenseKey);
        void SetLicenseKey(string licenseKey);
    }
}
