namespace App.Printing
{
    using QuaneniaSoftware.Windows.Controls.Docking;
    using Microsoft.Practices.Prism.Events;

    /// <summary>
    /// Prism event whose subscribers receive an Quanenia DockingWindow as the payload.
    /// </summary>
    internal sealed class DockingWindowEvent : CompositePresentationEvent<DockingWindow>
    {
    }
}
