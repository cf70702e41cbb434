/*
 * Prism event type that hands an AutomationJobProxy payload to its subscribers.
 */
namespace App.Printing
{
    using Microsoft.Practices.Prism.Events;

    internal sealed class SharedTypeEvent : CompositePresentationEvent<AutomationJobProxy>
    {
    }
}
