/*
 * Prism event type that hands a PrintOperation payload to its subscribers.
 */
namespace LandeVio.UI.Events
{
    using Microsoft.Practices.Prism.Events;
    using Printing;

    public sealed class PrintPreviewTemplateEvent : CompositePresentationEvent<PrintOperation>
    {
    }
}
