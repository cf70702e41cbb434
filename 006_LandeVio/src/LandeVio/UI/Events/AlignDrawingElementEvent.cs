/*
 * A Prism event whose payload pairs an AlignmentOptions value with an optional context object.
 */
using System;
using System.Windows.Controls;
using Microsoft.Practices.Prism.Events;

namespace LandeVio.UI.Events
{
    public sealed class AlignDrawingElementEvent : CompositePresentationEvent<Tuple<AlignmentOptions, object>>
    {
        public AlignDrawingElementEvent() { }

        /// <summary>
        /// Publishing without a context sends null as the second tuple item, so subscribers must
        /// handle it.
        /// </summary>
        public void Publish(AlignmentOptions alignment)
        {
            this.Publish(alignment, null);
        }

        public void Publish(AlignmentOptions alignment, object context)
        {
            this.Publish(new Tuple<AlignmentOptions, object>(alignment, context));
        }
    }
}
