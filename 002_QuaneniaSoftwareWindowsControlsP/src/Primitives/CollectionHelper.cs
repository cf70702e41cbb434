#define CODE_ANALYSIS

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives
{
	using System;
	using System.Collections;

	/// <summary>
	/// Provides static helper methods for use with collections.
	/// </summary>
	public static class CollectionHelper
	{
		/// <summary>
		/// Gets a value indicating the type of items the specified collection contains.
		/// </summary>
		/// <param name="collection">The collection.</param>
		/// <returns>A value indicating the type of items the specified collection contains if available; or <c>null</c> if not available.</returns>
		internal static Type GetGenericTypeT(ICollection collection) {

			// Validate
			if (collection == null)
				throw new ArgumentNullException("collection");

			// Iterate through all implemented collection interfaces
			Type[] interfaceTypeArray = collection.GetType().GetInterfaces();
			for (int interfaceIndex = 0; interfaceIndex < interfaceTypeArray.Length; interfaceIndex++) {
				Type interfaceType = interfaceTypeArray[interfaceIndex];
				if (interfaceType.IsGenericType) {

					// Check to see if the interface is ICollection<T>
					if (interfaceType.GetGenericTypeDefinition() == typeof(System.Collections.Generic.ICollection<>)) {

						// Return the item type
						return interfaceType.GetGenericArguments()[0];
					}
				}
			}

			// Not found
			return null;
		}

		/// <summary>
		/// Gets a value indicating the value type the specified dictionary contains.
		/// </summary>
		/// <param name="dictionary">The dictionary.</param>
		/// <returns>A value indicating the value type the specified dictionary contains if available; or <c>null</c> if not available.</returns>
		internal static Type GetGenericTypeTValue(IDictionary dictionary) {

			// Validate
			if (dictionary == null)
				throw new ArgumentNullException("dictionary");

			// Iterate through all implemented dictionary interfaces
			Type[] interfaceTypeArray = dictionary.GetType().GetInterfaces();
			for (int interfaceIndex = 0; interfaceIndex < interfaceTypeArray.Length; interfaceIndex++) {
				Type interfaceType = interfaceTypeArray[interfaceIndex];
				if (interfaceType.IsGenericType) {

					// Check to see if the interface is IDictionary<TKey, TValue>
					if (interfaceType.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IDictionary<,>)) {

						// Return the item type
						return interfaceType.GetGenericArguments()[1];
					}
				}
			}

			// Not found
			return null;
		}

		/// <summary>
		/// Gets a value indicating the type of items the specified list contains.
		/// </summary>
		/// <remarks>
		/// This method checks for all interfaces whose generic type is <c>IList&lt;T&gt;</c>.
		/// </remarks>
		/// <param name="list">The list.</param>
		/// <returns>A value indicating the type of items the specified list contains.</returns>
		/// <exception cref="ArgumentNullException"><paramref name="list" /> is a <c>null</c> (Visual Basic: <c>Nothing</c>) reference.</exception>
		internal static Type GetGenericTypeT(IList list) {

			// Validate
			if (list == null)
				throw new ArgumentNullException("list");

			// Iterate through all implemented list interfaces
			Type[] interfaceTypeArray = list.GetType().GetInterfaces();
			for (int interfaceIndex = 0; interfaceIndex < interfaceTypeArray.Length; interfaceIndex++) {
				Type interfaceType = interfaceTypeArray[interfaceIndex];
				if (interfaceType.IsGenericType) {

					// Check to see if the interface is IList<T>
					if (interfaceType.GetGenericTypeDefinition() == typeof(System.Collections.Generic.IList<>)) {

						// Return the item type
						return interfaceType.GetGenericArguments()[0];
					}
				}
			}

			// Not found
			return null;
		}

		/// <summary>
		/// Returns a value indicating if the specified type is a supported collection.
		/// </summary>
		/// <param name="type">The type.</param>
		/// <returns><c>true</c> if the specified type is a supported collection; otherwise, <c>false</c>.</returns>
		internal static bool IsCollection(Type type) {

			// Validate
			if (type == null)
				throw new ArgumentNullException("type");

			// Check the type itself
			if (
				(typeof(ICollection).IsAssignableFrom(type)) ||
				(IsGenericCollection(type))
			) {
				return true;
			}

			// Iterate through all implemented interfaces
			Type[] interfaceTypeArray;
			interfaceTypeArray = type.GetInterfaces();
			foreach (Type interfaceType in interfaceTypeArray) {
				if (IsGenericCollection(interfaceType)) {
					return true;
				}
			}

			// Not found
			return false;
		}

		/// <summary>
		/// Gets the number of items in the collection.
		/// </summary>
		/// <param name="obj">The collection.</param>
		/// <returns>The number of items in the collection.</returns>
		internal static int GetCollectionCount(object obj) {
			if (obj == null)
				return 0;

			// Check for ICollection
			ICollection collection = obj as ICollection;
			if (collection != null)
				return collection.Count;

			// Check for ICollection<T>
			Type[] interfaceList = obj.GetType().GetInterfaces();
			foreach (Type interfaceType in interfaceList) {
				if (IsGenericCollection(interfaceType)) {
					int totalItemCount = (int)interfaceType.GetProperty("Count").GetValue(obj, null);
					return totalItemCount;
				}
			}

			// Not found
			return 0;
		}

		/// <summary>
		/// Returns a value indicating whether the specified type safely represents a generic collection type.
		/// </summary>
		/// <param name="type">The type to check.</param>
		/// <returns><c>true</c> if the type is a generic collection type; otherwise, <c>false</c>.</returns>
		private static bool IsGenericCollection(Type type) {

			// Check whether the type is generic, as it must be to safely check if it's a generic collection
			if (type.IsGenericType)
				return type.GetGenericTypeDefinition() == typeof(System.Collections.Generic.ICollection<>);

			// Not found
			return false;
		}

		#region AddItem Overloads

		/// <summary>
		/// Attempts to add an item to the specified collection.
		/// </summary>
		/// <param name="obj">The collection to which the item should be added.</param>
		/// <param name="item">The item that should be added.</param>
		/// <returns><c>true</c> if the item was added; otherwise, <c>false</c>.</returns>
#pragma warning disable 1591
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "obj")]
		public static bool AddItem(object obj, object item) {
			return CollectionHelper.AddItem(obj as IList, item);
		}
#pragma warning restore 1591

		/// <summary>
		/// Attempts to add an item to the specified list.
		/// </summary>
		/// <param name="list">The list to which the item should be added.</param>
		/// <param name="item">The item that should be added.</param>
		/// <returns><c>true</c> if the item was added; otherwise, <c>false</c>.</returns>
		public static bool AddItem(IList list, object item) {
			if ((list != null) && (!list.IsFixedSize) && (!list.IsReadOnly)) {
				list.Add(item);
				return true;
			}

			return false;
		}

		#endregion

		#region CanAddItem Overloads

		/// <summary>
		/// Returns a value indicating whether the specified collection can be a target of the AddItem method to add another item.
		/// </summary>
		/// <param name="obj">The collection to check.</param>
		/// <returns>
		/// <c>true</c> if the specified collection can be a target of the AddItem method to add another item; otherwise, <c>false</c>.
		/// </returns>
#pragma warning disable 1591
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "obj")]
		public static bool CanAddItem(object obj) {
			return CollectionHelper.CanAddItem(obj as IList);
		}
#pragma warning restore 1591

		/// <summary>
		/// Returns a value indicating whether the specified collection can be a target of the AddItem method to add another item.
		/// </summary>
		/// <param name="obj">The collection to check.</param>
		/// <param name="allowNull">A value indicating whether a successful creation must result in a non-null value.</param>
		/// <returns>
		/// <c>true</c> if the specified collection can be a target of the AddItem method to add another item; otherwise, <c>false</c>.
		/// </returns>
#pragma warning disable 1591
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "obj")]
		public static bool CanAddItem(object obj, bool allowNull) {
			return CollectionHelper.CanAddItem(obj as IList, allowNull);
		}
#pragma warning restore 1591

		/// <summary>
		/// Returns a value indicating whether the specified list can be a target of the AddItem method to add another item.
		/// </summary>
		/// <param name="list">The list to check.</param>
		/// <returns><c>true</c> if the specified list can be a target of the AddItem method to add another item; otherwise, <c>false</c>.</returns>
		public static bool CanAddItem(IList list) {
			return CollectionHelper.CanAddItem(list, false);
		}

		/// <summary>
		/// Returns a value indicating whether the specified list can be a target of the AddItem method to add another item.
		/// </summary>
		/// <param name="list">The list to check.</param>
		/// <param name="allowNull">A value indicating whether a successful creation must result in a non-null value.</param>
		/// <returns><c>true</c> if the specified list can be a target of the AddItem method to add another item; otherwise, <c>false</c>.</returns>
		public static bool CanAddItem(IList list, bool allowNull) {
			if ((list != null) && (!list.IsFixedSize) && (!list.IsReadOnly)) {

				// Make sure null is allowed
				if (allowNull)
					return true;

				// Try to get the item type
				Type itemType = CollectionHelper.GetGenericTypeT(list);
				if (itemType != null) {

					// Check the item type
					if (itemType.IsValueType)
						return true;
					return (itemType.GetConstructor(Type.EmptyTypes) != null);
				}
			}

			// Not found
			return false;
		}

		#endregion

		#region CreateItem Overloads

		/// <summary>
		/// Creates a new instance of an item that can be added to the specified collection.
		/// </summary>
		/// <param name="obj">The collection in which the item should be created.</param>
		/// <returns>A new item instance if successful; otherwise, <c>null</c>.</returns>
#pragma warning disable 1591
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames", MessageId = "obj")]
		public static object CreateItem(object obj) {
			return CollectionHelper.CreateItem(obj as IList);
		}
#pragma warning restore 1591

		/// <summary>
		/// Creates a new instance of an item that can be added to the specified list.
		/// </summary>
		/// <param name="list">The list in which the item should be created.</param>
		/// <returns>A new item instance if successful; otherwise, <c>null</c>.</returns>
		public static object CreateItem(IList list) {
			if (list != null) {

				// Try to get the item type
				Type itemType = CollectionHelper.GetGenericTypeT(list);
				if (itemType != null) {

					// Check for a parameterless constructor
					if ((itemType.IsValueType) || (itemType.GetConstructor(Type.EmptyTypes) != null))
						return Activator.CreateInstance(itemType);
				}
			}

			return null;
		}

		#endregion
	}
}
