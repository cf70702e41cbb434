/*
 * Prism aggregator event carrying an int payload to its subscribers.
 */
using System.Windows;
using Microsoft.Practices.Prism.Events;

namespace LandeVio.UI.Events
{
    public sealed class PrintSetIncrementEvent : CompositePresentationEvent<int> { }
}
