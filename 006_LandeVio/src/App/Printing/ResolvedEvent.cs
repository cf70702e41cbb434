/*
 * Prism event type that hands a LabelTemplateProxy payload to its subscribers.
 */
namespace App.Printing
{
    using Microsoft.Practices.Prism.Events;

    internal sealed class ResolvedEvent : CompositePresentationEvent<LabelTemplateProxy>
    {
    }
}
