namespace LandeVio.Core
{
    using System.Collections.Generic;

    /// <summary>
    /// A composite of <see cref="IMemento{T}"/> instances.
    /// </summary>
    /// <typeparam name="T">The type of object being remembered.</typeparam>
    public sealed class CompoundMomento<T> : IMemento<T>
    {
        /// <summary>
        /// <see cref="IEnumerable{T}"/> of <see cref="IMemento{T}"/> instances comprising this instance.
        /// </summary>
        private readonly IList<IMemento<T>> mementos = new List<IMemento<T>>();

        /// <summary>
        /// Adds an <see cref="IMemento{T}"/> to this composite memento.
        /// </summary>
        /// <param name="memento"><see cref="IMemento{T}"/> to add.</param>
        public void Add(IMemento<T> memento)
        {
            this.mementos.Add(memento);
        }

        /// <summary>
        /// Gets the count of remembered objects.
        /// </summary>
        /// <value>The count of remembered objects.</value>
        public int Count
        {
            get { return this.mementos.Count; }
        }

        /// <summary>
        /// Restores the state of the specified <paramref name="target"/>.
        /// </summary>
        /// <param name="target">The target to restore.</param>
        /// <returns>
        /// An <see cref="IMemento{T}"/> containing the current state of the target prior to it being restored.
        /// </returns>
        public CompoundMomento<T> Restore(T target)
        {
            // Collects the inverse of each restore, so restoring the result undoes this restore as
            // one step.
            var result = new CompoundMomento<T>();

            // Children are restored in the reverse of the order they were added, since each was
            // recorded on the state the earlier ones left. An empty composite changes nothing and
            // returns an empty composite.
            for (var i = this.mementos.Count - 1; i >= 0; i--)
            {
                // Add the restored results to the composite undo/redo memento.
                result.Add(this.mementos[i].Restore(target));
            }

            return result;
        }

        /// <summary>
        /// The restore uow.
        /// </summary>
        /// <param name="target">The target to restore.</param>
        /// <returns>
        /// An <see cref="IMemento{T}"/> containing the current state of the target prior to it being restored.
        /// </returns>
        IMemento<T> IMemento<T>.Restore(T target)
        {
            // The interface call goes through the typed Restore, so both routes give a
            // CompoundMomento.
            return this.Restore(target);
        }
    }
}
