/*
 * Prism event type that hands a DesignerView payload to its subscribers.
 */
namespace LandeVio.UI.Events
{
    using Microsoft.Practices.Prism.Events;
    using Modules.Core.Views;

    public sealed class DesignerViewClosedEvent : CompositePresentationEvent<DesignerView>
    {
    }
}
