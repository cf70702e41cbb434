/*
 * Prism event type that hands an IMBossElement payload to its subscribers.
 */
namespace App.Printing
{
    using LandeVio.UI.ElteTix;
    using Microsoft.Practices.Prism.Events;

    internal sealed class ElteTixElementEvent : CompositePresentationEvent<IMBossElement>
    {
    }
}
