/*
 * Prism aggregator event whose subscribers receive an ITableViewModel as the payload.
 */
using System.Windows;
using Microsoft.Practices.Prism.Events;
using LandeVio.UI.Modules.Core.ViewModels;

namespace LandeVio.UI.Events
{
    public sealed class TableDesignerActivatedEvent : CompositePresentationEvent<ITableViewModel> { }
}
