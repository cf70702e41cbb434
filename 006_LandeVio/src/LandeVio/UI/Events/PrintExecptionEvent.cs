/*
 * Prism aggregator event carrying a PrintDialogException payload to its subscribers.
 */
using System.Windows;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Events;

namespace LandeVio.UI.Events
{
    public sealed class PrintExecptionEvent : CompositePresentationEvent<PrintDialogException> { }
}
