/*
 * Prism aggregator event carrying a string payload; it adds no members.
 */
using System.Windows;
using Microsoft.Practices.Prism.Events;

namespace LandeVio.UI.Events
{
    public sealed class PrintBeginEvent : CompositePresentationEvent<string> { }
}
