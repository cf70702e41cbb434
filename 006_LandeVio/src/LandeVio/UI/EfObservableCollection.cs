/*
 * Keeps an observable list and a repository in step. Each add, insert, remove, replace or clear
 * first raises CollectionChanging. If no handler cancels, the list changes and the matching Add or
 * Delete is sent to the repository. The protected overrides serve callers that reach the list
 * through its base types or interfaces. The hiding public methods serve callers holding this type
 * and call the base list directly, so the overrides do not repeat the event or the repository
 * call. SaveChanges is called only from PersistToDataStore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.ObjectModel;
using System.Data.Entity;
using LandeVio.Data;

namespace LandeVio.UI
{
    public sealed class EfObservableCollection<T> : ObservableCollection<T> where T: class
    {
        #region Fields
        readonly IRepository<T> _repository; 
        #endregion

        #region Constructors
        public EfObservableCollection(IRepository<T> repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// Starts with the items already read from the repository; they are not added to it again.
        /// </summary>
        public EfObservableCollection(IEnumerable<T> items, IRepository<T> repository)
            : base(items)
        {
            _repository = repository;
        }
        #endregion

        #region Events 
        /// <summary>
        /// Triggers prior to the collection changing, allowing the
        /// addition and removal of items during the operation.
        /// </summary>
        public event CollectionChangingEventHandler<T> CollectionChanging;
        #endregion

        #region Event Handlers
        protected override void InsertItem(int index, T item)
        {
            // A handler that sets Cancel on this one-item add leaves both the list and the
            // repository untouched.
            if (FireChangingEvents(NotifyCollectionChangingAction.Add, null, new List<T>(new[] { item })))
                return;

            base.InsertItem(index, item);
            // The repository call comes after the list change, so an insert at a bad index throws
            // before the repository is reached.
            _repository.Add(item);
        }

        protected override void RemoveItem(int index)
        {
            T item = this[index];
            if (FireChangingEvents(NotifyCollectionChangingAction.Remove, new List<T>(new []{item}), null))
                return;

            base.RemoveItem(index);
            _repository.Delete(item);
        }

        protected override void ClearItems()
        {
            // The items are copied before the list is emptied so they can still be deleted
            // afterwards. An empty list still raises the event with an empty old-items list and
            // deletes nothing.
            T[] items = this.ToArray();
            var l = new List<T>(items);
            if (FireChangingEvents(NotifyCollectionChangingAction.Remove, l, null))
                return;

            base.ClearItems();
            foreach (T item in items)
                _repository.Delete(item);
        }

        protected override void SetItem(int index, T newItem)
        {
            T item = this[index];
            if (FireChangingEvents(NotifyCollectionChangingAction.Replace, new List<T>(new[] { item }), new List<T>(new[] { newItem })))
                return;

            base.SetItem(index, newItem);
            // Replacing the item at index 2 sends Replace with the old item and newItem, then
            // deletes the old one and adds the new one in the repository.
            _repository.Delete(item);
            _repository.Add(newItem);
        }

        #endregion

        #region Public Methods
        public new void Add(T item)
        {
            if (FireChangingEvents(NotifyCollectionChangingAction.Add, null, new List<T> { item }))
                return;

            // The list's own InsertItem would announce and add it a second time.
            base.InsertItem(Count, item);
            _repository.Add(item);
        }
        
        public new void Clear()
        { 
            Clear(true); 
        }

        /// <summary>
        /// When false, the list is emptied and announced as usual but the repository keeps every
        /// item; Clear() passes true and so matches ClearItems.
        /// </summary>
        public void Clear(bool clearFromDataStore)
        {
            T[] items = this.ToArray();
            var l = new List<T>(items); 
            if (FireChangingEvents(NotifyCollectionChangingAction.Remove, l, null))
                return;

            base.ClearItems();

            if (!clearFromDataStore)
                return;
            foreach (T item in items)
            _repository.Delete(item);
        }     

        public new void Insert(int index, T item)
        {
            if (FireChangingEvents(NotifyCollectionChangingAction.Add, null, new List<T> { item }))
                return;

            base.InsertItem(index, item);
            _repository.Add(item);
        }
        
        public void PersistToDataStore()
        {
            _repository.SaveChanges();
        }

        public new void Remove(T itemToRemove)
        {
            if (FireChangingEvents(NotifyCollectionChangingAction.Remove, new List<T> { itemToRemove }, null))
                return;

            // The repository delete runs even when the item was not in the list, and only here:
            // the list's own RemoveItem would delete it a second time.
            int index = IndexOf(itemToRemove);
            if (index >= 0) base.RemoveItem(index);
            _repository.Delete(itemToRemove);
        }
        #endregion

        #region Private Event Helpers
        /// <summary>
        /// Returns true only when a handler asked to cancel, so with no subscribers every change
        /// goes ahead; the unused item list is passed as null.
        /// </summary>
        private bool FireChangingEvents(NotifyCollectionChangingAction changingAction, IList<T> oldItems = null, IList<T> newItems = null)
        {
            if (CollectionChanging == null)
                return false;

            var args = new NotifyCollectionChangingEventArgs<T>(changingAction, oldItems, newItems);

            CollectionChanging(this, args);

            return args.Cancel;
        }      
        #endregion
    }

}
