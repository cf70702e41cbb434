using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Markup;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	#region ListModifierActionBase

	/// <summary>Represents the base class for all list modifier actions.</summary>
	/// <typeparam name="T">The item type of the list.</typeparam>
	public abstract class ListModifierActionBase<T> {

		/// <summary>Performs the action for this instance.</summary>
		/// <param name="parent">The parent list to modify.</param>
		protected internal abstract void PerformAction(IList<T> parent);
	}

	#endregion

	#region ListModifierActionAdd

	/// <summary>Represents an add action for a list modifier.</summary>
	/// <typeparam name="T">The item type of the list.</typeparam>
	[ContentProperty("Item")]
	public class ListModifierActionAdd<T> : ListModifierActionBase<T> {

		// Fields
		private T item;


		/// <summary>Initializes a new instance of the <see cref="ListModifierActionAdd&lt;T&gt;" /> class.</summary>
		public ListModifierActionAdd() {}

		/// <summary>Initializes a new instance of the <see cref="ListModifierActionAdd&lt;T&gt;" /> class.</summary>
		/// <param name="item">The item to add.</param>
		public ListModifierActionAdd(T item) {
			this.Item = item;
		}


		// Properties

		/// <summary>Gets or sets the item to add.</summary>
		/// <value>The item to add.</value>
		public T Item {
			get { return this.item; }
			set { this.item = value; }
		}


		// Methods
		
		/// <summary>Performs the action for this instance.</summary>
		/// <param name="parent">The parent list to modify.</param>
		/// <exception cref="ArgumentNullException"><i>parent</i> is <b>null</b> (<b>Nothing</b> in Visual Basic).</exception>
		protected internal override void PerformAction(IList<T> parent) {
			if (parent == null)
				throw new ArgumentNullException("parent");

			parent.Add(this.Item);
		}
	}

	#endregion

	#region ListModifierActionClear

	/// <summary>Represents a clear action for a list modifier.</summary>
	/// <typeparam name="T">The item type of the list.</typeparam>
	public class ListModifierActionClear<T> : ListModifierActionBase<T> {

		/// <summary>Performs the action for this instance.</summary>
		/// <param name="parent">The parent list to modify.</param>
		/// <exception cref="ArgumentNullException"><i>parent</i> is <b>null</b> (<b>Nothing</b> in Visual Basic).</exception>
		protected internal override void PerformAction(IList<T> parent) {
			if (parent == null)
				throw new ArgumentNullException("parent");

			parent.Clear();
		}
	}

	#endregion

	#region ListModifierActionRemove

	/// <summary>Represents a remove action for a list modifier.</summary>
	/// <typeparam name="T">The item type of the list.</typeparam>
	[ContentProperty("Item")]
	public class ListModifierActionRemove<T> : ListModifierActionBase<T> {

		// Fields
		private T item;


		/// <summary>Initializes a new instance of the <see cref="ListModifierActionRemove&lt;T&gt;" /> class.</summary>
		public ListModifierActionRemove() {}

		/// <summary>Initializes a new instance of the <see cref="ListModifierActionRemove&lt;T&gt;" /> class.</summary>
		/// <param name="item">The item to remove.</param>
		public ListModifierActionRemove(T item) {
			this.Item = item;
		}


		// Properties

		/// <summary>Gets or sets the item to remove.</summary>
		/// <value>The item to remove.</value>
		public T Item {
			get { return this.item; }
			set { this.item = value; }
		}


		// Methods
		
		/// <summary>Performs the action for this instance.</summary>
		/// <param name="parent">The parent list to modify.</param>
		/// <exception cref="ArgumentNullException"><i>parent</i> is <b>null</b> (<b>Nothing</b> in Visual Basic).</exception>
		protected internal override void PerformAction(IList<T> parent) {
			if (parent == null)
				throw new ArgumentNullException("parent");

			parent.Remove(this.Item);
		}

	}

	#endregion

	#region ListModifierActionSet

	/// <summary>Represents a set action for a list modifier.</summary>
	/// <typeparam name="T">The item type of the list.</typeparam>
	[ContentProperty("Item")]
	public class ListModifierActionSet<T> : ListModifierActionBase<T> {

		// Fields
		private int index;
		private T item;


		/// <summary>Initializes a new instance of the <see cref="ListModifierActionSet&lt;T&gt;" /> class.</summary>
		public ListModifierActionSet() {}

		/// <summary>Initializes a new instance of the <see cref="ListModifierActionSet&lt;T&gt;" /> class.</summary>
		/// <param name="index">The zero-based index of the item.</param>
		/// <param name="item">The item to set.</param>
		public ListModifierActionSet(int index, T item) {
			this.Index = index;
			this.Item = item;
		}


		// Properties

		/// <summary>Gets or sets the zero-based index of the item.</summary>
		/// <value>The zero-based index of the item.</value>
		public int Index {
			get { return this.index; }
			set { this.index = value; }
		}

		/// <summary>Gets or sets the item to set.</summary>
		/// <value>The item to set.</value>
		public T Item {
			get { return this.item; }
			set { this.item = value; }
		}


		// Methods
		
		/// <summary>Performs the action for this instance.</summary>
		/// <param name="parent">The parent list to modify.</param>
		/// <exception cref="ArgumentNullException"><i>parent</i> is <b>null</b> (<b>Nothing</b> in Visual Basic).</exception>
		protected internal override void PerformAction(IList<T> parent) {
			if (parent == null)
				throw new ArgumentNullException("parent");

			parent[this.Index] = this.Item;
		}

	}

	#endregion
}
