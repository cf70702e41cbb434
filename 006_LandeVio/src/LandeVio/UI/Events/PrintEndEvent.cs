/*
 * Prism aggregator event published and received with a string payload.
 */
using System.Windows;
using Microsoft.Practices.Prism.Events;
using LandeVio.UI.Modules.Core.ViewModels;

namespace LandeVio.UI.Events
{
    public sealed class PrintEndEvent : CompositePresentationEvent<string> { }
}
