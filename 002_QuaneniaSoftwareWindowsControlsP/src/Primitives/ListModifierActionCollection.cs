using System;
using System.Collections.Generic;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>
	/// Represents a collection of list modifier actions.
	/// </summary>
	/// <typeparam name="T">The type of item being modified.</typeparam>
	public class ListModifierActionCollection<T> : QuaneniaSoftware.Windows.DeferrableObservableCollection<ListModifierActionBase<T>> {

		private IList<T> parent;

		/// <summary>
		/// Initializes a new instance of the ListModifierActionCollection class.
		/// </summary>
		/// <param name="parent">The contextual parent which is being modified.</param>
		public ListModifierActionCollection(IList<T> parent) {
			if (parent == null) throw new ArgumentNullException("parent");
			this.Parent = parent;
		}

		/// <summary>
		/// Clears all items from the list.
		/// </summary>
		protected override void ClearItems() {}

		/// <summary>
		/// Inserts an item into the list at the specified index.
		/// </summary>
		/// <param name="index">The zero-based index at which item should be inserted.</param>
		/// <param name="item">The object to insert.</param>
		protected override void InsertItem(int index, ListModifierActionBase<T> item) {
			if (item != null) item.PerformAction(this.Parent);
		}

		/// <summary>
		/// Removes the item at the specified index from the list.
		/// </summary>
		/// <param name="index">The zero-based index of the item to remove.</param>
		protected override void RemoveItem(int index) {}

		/// <summary>
		/// Gets the contextual parent which is being modified.
		/// </summary>
		public IList<T> Parent {
			get {
				return this.parent;
			}
			private set {
				this.parent = value;
			}
		}

		/// <summary>
		/// Sets the item at the specified index to the specified value.
		/// </summary>
		/// <param name="index">The zero-based index of the element to set.</param>
		/// <param name="item">The object to insert.</param>
		protected override void SetItem(int index, ListModifierActionBase<T> item) {
			if (item != null) item.PerformAction(this.Parent);
		}

	}

}
