/*
 * Prism event type that hands a ReadonlyDocumentChangedEventParameters payload to its subscribers.
 */
namespace LandeVio.UI.Events
{
    using Microsoft.Practices.Prism.Events;

    public sealed class ReadOnlyDocumentChangedEvent : CompositePresentationEvent<ReadonlyDocumentChangedEventParameters>
    {
    }
}
