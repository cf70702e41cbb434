using System;

namespace LandeVio.UI.Core.EventHandling
{
    /// <summary>
    /// A specialized <see cref="EventArgs"/> that wraps a generic object.
    /// </summary>
    /// <typeparam name="T">An object type.</typeparam>
    public sealed class EventArgs<T> : EventArgs
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="eventData">Generics event data.</param>
        public EventArgs(T eventData)
        {
            // Stored as given; null is accepted for reference types and can be read back
            // unchanged.
            this.EventData = eventData;
        }

        /// <summary>
        /// Gets the event data.
        /// </summary>
        public T EventData { get; private set; }
    }
}
