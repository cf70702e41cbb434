using System;
using System.Collections;
using System.Collections.Generic;

namespace LandeVio.UI
{
    /// <summary>
    /// Provides data for a collection changing event.
    /// </summary>
    public sealed class NotifyCollectionChangingEventArgs<T> : EventArgs
    {
        /// <summary>
        /// Initializes a new NotifyCollectionChangingEventArgs instance.
        /// </summary>
        /// <param name="action">The action that was made to the collection above the operation level.</param>
        /// <param name="oldItems">If known, the items affected by the current operation.</param>
        /// <param name="newItems">If known, the items that will be affected by a commit/refresh operation.</param>
        /// <param name="oldStartingIndex">If known, the index where the items will be affected.</param>
        /// <param name="newStartingIndex">If known, the index where the items will be affected after the operation completes.</param>
        public NotifyCollectionChangingEventArgs(NotifyCollectionChangingAction action, IList<T> oldItems, IList<T> newItems, int oldStartingIndex, int newStartingIndex)
        {
            this.Action = action;
            // The lists are stored as given, not copied, so changes made through them after
            // raising are seen by every handler; either may be null when the items are not known.
            this.OldItems = oldItems;
            this.NewItems = newItems;
            this.OldStartingIndex = oldStartingIndex;
            this.NewStartingIndex = newStartingIndex;
            // A new event starts uncancelled; any handler may set Cancel to true, and since the
            // same instance reaches every handler, a later handler can also reset it to false.
            this.Cancel = false;
        }

        /// <summary>
        /// Initializes a new NotifyCollectionChangingEventArgs instance.
        /// </summary>
        /// <param name="action">The action that was made to the collection above the operation level.</param>
        /// <param name="oldItems">If known, the items affected by the current operation.</param>
        /// <param name="newItems">If known, the items that will be affected by a commit/refresh operation.</param>
        public NotifyCollectionChangingEventArgs(NotifyCollectionChangingAction action, IList<T> oldItems, IList<T> newItems)
        {
            this.Action = action;
            this.OldItems = oldItems;
            this.NewItems = newItems;
            // -1 marks the position as unknown, so handlers must check for it before using either
            // index to address the collection.
            this.OldStartingIndex = -1;
            this.NewStartingIndex = -1;
            // Handlers can still change both starting indexes after construction, because their
            // setters are public, unlike those of Action and the item lists.
            this.Cancel = false;
        }

        /// <summary>
        /// Gets the action of the collection changing event.
        /// </summary>
        public NotifyCollectionChangingAction Action { get; private set; }

        /// <summary>
        /// Gets or sets whether the operation should be cancelled.
        /// </summary>
        public bool Cancel { get; set; }

        /// <summary>
        /// Gets the collection of items that are in the collection
        /// </summary>
        public IList<T> NewItems { get; private set; }

        /// <summary>
        /// Gets the index where the new items are being inserted.
        /// </summary>
        public int NewStartingIndex { get; set; }

        /// <summary>
        /// Gets the list of items being changed.
        /// </summary>
        public IList<T> OldItems { get; private set; }

        /// <summary>
        /// Gets the index at which the change occurs.
        /// </summary>
        public int OldStartingIndex { get; set; }
    }
}
