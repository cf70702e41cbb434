/*
 * Prism event type that hands an InsertDeleteCellsOptions payload to its subscribers.
 */
namespace LandeVio.UI.Events
{
    using Microsoft.Practices.Prism.Events;

    public sealed class InsertDeleteCellsEvent : CompositePresentationEvent<InsertDeleteCellsOptions>
    {
    }
}
