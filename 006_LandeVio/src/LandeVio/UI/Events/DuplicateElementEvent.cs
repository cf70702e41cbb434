/*
 * Prism aggregator event whose payload is an AlignmentOptions value; it declares no members.
 */
using Microsoft.Practices.Prism.Events;

namespace LandeVio.UI.Events
{
    public sealed class DuplicateElementEvent : CompositePresentationEvent<AlignmentOptions>
    {

    }
}
