/*
 * Prism aggregator event that hands a FillSequenceParameters payload to its subscribers.
 */
namespace LandeVio.UI.Events
{
    using Microsoft.Practices.Prism.Events;

    public sealed class FillSequenceEvent : CompositePresentationEvent<FillSequenceParameters>
    {
    }
}
