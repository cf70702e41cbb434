using System;
using System.ComponentModel;
using LandeVio.UI.Core.EventHandling;

namespace LandeVio.UI.Core.Extensions
{
    /// <summary>
    /// This class provides simple extensions for events.
    /// </summary>
    public static class EventExtensions
    {
        /// <summary>
        /// Raises a PropertyChangedEvent.
        /// </summary>
        /// <param name="handler">The event handler to execute.</param>
        /// <param name="sender">The sender.</param>
        /// <param name="propertyName">The property name.</param>
        public static void Raise(this PropertyChangedEventHandler handler, object sender, string propertyName)
        {
            // Each Raise checks the delegate once, so a null handler with no subscribers is a
            // no-op instead of a NullReferenceException.
            if (null != handler)
                handler(sender, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Raises a typical EventHandler.
        /// </summary>
        /// <param name="handler">The event handler to execute.</param>
        /// <param name="sender">The sender.</param>
        public static void Raise(this EventHandler handler, object sender)
        {
            // A fresh EventArgs is built on each call, even though the handler receives no data.
            if( null != handler )
                handler(sender, new EventArgs());
        }

        /// <summary>
        /// Raises a typical EventHandler.
        /// </summary>
        /// <param name="handler">The event handler to execute.</param>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        public static void Raise<TEventArgs>(this EventHandler<TEventArgs> handler, object sender, TEventArgs e)
            where TEventArgs : EventArgs
        {
            // A null e is passed through to the handlers unchanged.
            if (null != handler)
                handler(sender, e);
        }

        /// <summary>
        /// Raises a typical EventHandler.
        /// </summary>
        /// <param name="handler">The event handler to execute.</param>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The event arguments.</param>
        public static void Raise<TEventArgs>(this EventHandler<EventArgs<TEventArgs>> handler, object sender, EventArgs<TEventArgs> e)
        {
            // This overload wraps a value of any type, since EventArgs<T> carries no EventArgs
            // constraint on T.
            if (null != handler)
                handler(sender, e);
        }

        /// <summary>
        /// Executes the event.
        /// </summary>
        /// <param name="handler">The method to execute.</param>
        public static void Raise(this Action handler)
        {
            // The Action overloads let plain delegates be raised in the same style as events.
            if (null != handler)
                handler();
        }

        /// <summary>
        /// Executes the event.
        /// </summary>
        /// <param name="handler">The method to execute.</param>
        /// <param name="args">The arguments for the handler.</param>
        public static void Raise<T>(this Action<T> handler, T args)
        {
            if (null != handler)
                handler(args);
        }
    }
}
