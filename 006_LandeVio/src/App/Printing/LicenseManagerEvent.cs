/*
 * Prism event type that hands an ILicenseManager payload to its subscribers.
 */
namespace App.Printing
{
    using LandeVio.UI.Licensing;
    using Microsoft.Practices.Prism.Events;

    internal sealed class LicenseManagerEvent : CompositePresentationEvent<ILicenseManager>
    {
    }
}
