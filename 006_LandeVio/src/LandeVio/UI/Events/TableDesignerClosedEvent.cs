/*
 * Prism aggregator event carrying an ITableViewModel payload; it declares no members.
 */
using System.Windows;
using Microsoft.Practices.Prism.Events;
using LandeVio.UI.Modules.Core.ViewModels;

namespace LandeVio.UI.Events
{
    public sealed class TableDesignerClosedEvent : CompositePresentationEvent<ITableViewModel> { }
}
