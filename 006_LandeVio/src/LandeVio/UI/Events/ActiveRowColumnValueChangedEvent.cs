/*
 * Prism aggregator event whose subscribers receive an ActiveRowColumnValueChangedParameters
 * payload.
 */
using Microsoft.Practices.Prism.Events;

namespace LandeVio.UI.Events
{
    public sealed class ActiveRowColumnValueChangedEvent : CompositePresentationEvent<ActiveRowColumnValueChangedParameters> { };
}
