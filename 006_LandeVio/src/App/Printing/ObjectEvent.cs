/*
 * Prism event type that hands an AutomationGroupJobsProxy payload to its subscribers.
 */
namespace App.Printing
{
    using Microsoft.Practices.Prism.Events;

    internal sealed class ObjectEvent : CompositePresentationEvent<AutomationGroupJobsProxy>
    {
    }
}
