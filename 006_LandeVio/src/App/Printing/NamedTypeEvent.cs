/*
 * Prism event type that hands an AutomationGroupProxy payload to its subscribers.
 */
namespace App.Printing
{
    using Microsoft.Practices.Prism.Events;

    internal sealed class NamedTypeEvent : CompositePresentationEvent<AutomationGroupProxy>
    {
    }
}
