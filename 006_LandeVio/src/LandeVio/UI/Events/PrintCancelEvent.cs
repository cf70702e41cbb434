/*
 * Prism aggregator event carrying a string payload to its subscribers.
 */
using System.Windows;
using Microsoft.Practices.Prism.Events;

namespace LandeVio.UI.Events
{
    public sealed class PrintCancelEvent : CompositePresentationEvent<string> { }
}
