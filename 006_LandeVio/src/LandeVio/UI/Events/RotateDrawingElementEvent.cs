/*
 * Prism aggregator event whose payload is a RotationOptions value; it declares no members.
 */
namespace LandeVio.UI.Events
{
    using Microsoft.Practices.Prism.Events;

    public sealed class RotateDrawingElementEvent : CompositePresentationEvent<RotationOptions>
    {
    }
}
