/*
 * Prism event type that hands an IDesignerViewModel payload to its subscribers.
 */
namespace LandeVio.UI.Events
{
    using Microsoft.Practices.Prism.Events;
    using Modules.Core.ViewModels;

    public sealed class LabelDesignerClosedEvent : CompositePresentationEvent<IDesignerViewModel>
    {
    }
}
