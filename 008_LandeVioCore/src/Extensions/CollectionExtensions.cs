namespace LandeVio.Core.Extensions
{
    using System.Collections;

    /// <summary>
    /// CollectionExtensions class
    /// </summary>
    public static class CollectionExtensions
    {
        /// <summary>
        /// Determines whether the specified collection is empty.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <returns><c>true</c> if the specified collection is empty; otherwise, <c>false</c>.</returns>
        public static bool IsEmpty(this ICollection collection)
        {
            // A null collection counts as empty, so callers need no separate null check.
            if (collection == null)
            {
                return true;
            }

            return collection.Count == 0;
        }

        /// <summary>
        /// Determines whether the specified collection is not empty.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <returns><c>true</c> if the specified collection is not empty; otherwise, <c>false</c>.</returns>
        public static bool IsNotEmpty(this ICollection collection)
        {
            // Null counts as not having items, which keeps this the exact opposite of IsEmpty.
            if (collection == null)
            {
                return false;
            }

            return collection.Count > 0;
        }

        /// <summary>
        /// Determines whether the collection contains only one element.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <returns><c>true</c> if the collection has a single element; otherwise, <c>false</c>.</returns>
        public static bool HasSingleValue(this ICollection collection)
        {
            // Null has no single element, so it yields false.
            if (collection == null)
            {
                return false;
            }

            return collection.Count == 1;
        }

        /// <summary>
        /// Determines whether the collection has more than one element.
        /// </summary>
        /// <param name="collection">The collection.</param>
        /// <returns><c>true</c> if the collection has more than one element; otherwise, <c>false</c>.</returns>
        public static bool HasMultipleValues(this ICollection collection)
        {
            // Null yields false here too, so for any collection at most one of HasSingleValue and
            // HasMultipleValues is true.
            if (collection == null)
            {
                return false;
            }

            return collection.Count > 1;
        }
    }
}
