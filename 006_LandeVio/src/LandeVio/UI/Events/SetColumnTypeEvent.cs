/*
 * Prism aggregator event carrying a ColumnTypes value to its subscribers.
 */
using System.Windows;
using Microsoft.Practices.Prism.Events;
using LandeVio.UI.Core;

namespace LandeVio.UI.Events
{
    public sealed class SetColumnTypeEvent : CompositePresentationEvent<ColumnTypes> { }
}
