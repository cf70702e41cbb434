namespace LandeVio.Data
{
    using System;
    using System.Collections.Generic;
    using System.Data.Objects;
    using System.Linq;
    using System.Linq.Expressions;

    using SD = System.Diagnostics;

    /// <summary>
    /// Repository pattern. Data source interface for querying BES, modelled as something similar to a collection.
    /// </summary>
    /// <typeparam name="T">The type of the object in the collection.</typeparam>
    public interface IRepository<T> : IDisposable where T : class
    {
        /// <summary>
        /// Returns the items in the collection. This is equivalent to EntityFramework's "ObjectSet" class.
        /// </summary>
        IQueryable<T> Fetch ();

        /// <summary>
        /// Returns all of the items in the collection.
        /// </summary>
        /// <returns>All of the items in the collection.</returns>
        IEnumerable<T> GetAll();

        /// <summary>
        /// Returns a subset of the collection based on the given predicate.
        /// </summary>
        /// <param name="predicate">Predicate describing the subset.</param>
        /// <returns>The subset described by the predicate.</returns>
        IEnumerable<T> Find(Expression<Func<T, bool>> predicate);

        /// <summary>
        /// Returns the only item in the collection based on a predicate. Raises an exception if more than one item matches.
        /// </summary>
        /// <param name="predicate">Predicate describing the desired item.</param>
        /// <returns>The only item that matches the description.</returns>
        T Single(Expression<Func<T, bool>> predicate);

        /// <summary>
        /// Returns the first item in the collection based on a predicate.
        /// </summary>
        /// <param name="predicate">Predicate describing the desired item.</param>
        /// <returns>The first item that matches the description.</returns>
        T First(Expression<Func<T, bool>> predicate);

        /// <summary>
        /// Adds an item to the collection.
        /// </summary>
        /// <param name="entity">Item to add.</param>
        void Add(T entity);

        /// <summary>
        /// Deletes an item from the collection.
        /// </summary>
        /// <param name="entity">Item to delete.</param>
        void Delete(T entity);

        /// <summary>
        /// Hints to the storage system that the item will be updated soon. Avoids a database query when you subsequently call
        /// SaveChanges (on most implementations)
        /// </summary>
        /// <param name="entity">Item to optimize.</param>
        void Attach(T entity);

        /// <summary>
        /// Attaches an entity or graph of entities as modified. It's applicable when attaching an object that was previously deleted and we want to switch its state back to Modified.
        /// </summary>
        /// <param name="obj">The object to attach with the modified state.</param>
        void AttachUpdated(T obj);

        /// <summary>
        /// Updates the underlying storage system to cement recent changes (added, deleted or modified items).
        /// </summary>
        void SaveChanges ();

        /// <summary>
        /// Updates the underlying storage system to cement recent changes (added, deleted or modified items) with specified options to pass to EF.
        /// </summary>
        /// <param name="options">Different behavior options to pass to EF, such as AcceptAllChangesAfterSave.</param>
        void SaveChanges(SaveOptions options);
    }
}
