using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Markup;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/// <summary>Modifies a list by performing actions.</summary>
	/// <typeparam name="T">The item type of the list.</typeparam>
	[ContentProperty("Actions")]
	public class ListModifier<T> {

		// Fields
		private ListModifierActionCollection<T> actions;


		/// <summary>Initializes a new instance of the <see cref="ListModifier&lt;T&gt;" /> class.</summary>
		/// <param name="parent">The parent list to modify.</param>
		/// <exception cref="ArgumentNullException"><i>parent</i> is <b>null</b> (<b>Nothing</b> in Visual Basic).</exception>
		public ListModifier(IList<T> parent) {
			if (parent == null)
				throw new ArgumentNullException("parent");

			this.Actions = new ListModifierActionCollection<T>(parent);
		}


		// Properties

		/// <summary>Gets the actions in the collection.</summary>
		/// <value>The actions in the collection.</value>
		public ListModifierActionCollection<T> Actions {
			get { return this.actions; }
			private set { this.actions = value; }
		}
	}
}
