using System;
using Microsoft.Practices.Prism.Events;
using LandeVio.UI.Designer;

namespace LandeVio.UI.Events
{
    /// <summary>
    /// Asks the active designer to start drawing an element of the given mode; the context (for
    /// example a barcode type) becomes the designer's mode state.
    /// </summary>
    public sealed class InsertDrawingElementEvent : CompositePresentationEvent<Tuple<DrawingModes, object>>
    {
        public void Publish(DrawingModes mode)
        {
            base.Publish(new Tuple<DrawingModes, object>(mode, null));
        }

        public void Publish(DrawingModes mode, object context)
        {
            base.Publish(new Tuple<DrawingModes, object>(mode, context));
        }
    }
}
