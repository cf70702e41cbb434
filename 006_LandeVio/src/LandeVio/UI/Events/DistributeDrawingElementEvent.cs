/*
 * Prism aggregator event whose payload is a DistributionOptions value; it declares no members.
 */
namespace LandeVio.UI.Events
{
    using Microsoft.Practices.Prism.Events;

    public sealed class DistributeDrawingElementEvent : CompositePresentationEvent<DistributionOptions>
    {

    }
}
