/*
 * Prism event type that hands a FrameworkElement payload to its subscribers.
 */
namespace App.Printing
{
    using System.Windows;
    using Microsoft.Practices.Prism.Events;

    internal sealed class FrameworkElementEvent : CompositePresentationEvent<FrameworkElement>
    {
    }
}
