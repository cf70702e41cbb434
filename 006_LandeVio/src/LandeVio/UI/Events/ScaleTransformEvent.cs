/*
 * A Prism event whose payload is a single Orientation value.
 */
using Microsoft.Practices.Prism.Events;

namespace LandeVio.UI.Events
{
    public sealed class ScaleTransformEvent : CompositePresentationEvent<System.Windows.Controls.Orientation>
    {
    }
}
