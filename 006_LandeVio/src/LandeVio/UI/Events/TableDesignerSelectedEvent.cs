/*
 * Prism event type that hands an ITableViewModel payload to its subscribers.
 */
using Microsoft.Practices.Prism.Events;

namespace LandeVio.UI.Events
{
    using LandeVio.UI.Modules.Core.ViewModels;

    public sealed class TableDesignerSelectedEvent : CompositePresentationEvent<ITableViewModel>
    {
    }
}
