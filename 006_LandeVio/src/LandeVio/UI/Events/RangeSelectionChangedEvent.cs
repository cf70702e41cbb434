/*
 * Prism aggregator event that hands RangeSelectionChangedParameters to its subscribers.
 */
using Microsoft.Practices.Prism.Events;

namespace LandeVio.UI.Events
{
    public sealed class RangeSelectionChangedEvent : CompositePresentationEvent<RangeSelectionChangedParameters>
    {
    }
}
