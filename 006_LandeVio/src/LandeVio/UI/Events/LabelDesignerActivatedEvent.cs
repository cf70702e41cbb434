/*
 * Prism event type that hands an IDesignerViewModel payload to its subscribers on activation.
 */
namespace LandeVio.UI.Events
{
    using Microsoft.Practices.Prism.Events;
    using LandeVio.UI.Modules.Core.ViewModels;

    public sealed class LabelDesignerActivatedEvent : CompositePresentationEvent<IDesignerViewModel>
    {
    }
}
