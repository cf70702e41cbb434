using QuaneniaSoftware.Windows;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>Represents a styling item for a property editor.</summary>
	public class PropertyEditorStyle {

		// Fields
		private object key;
		private Style style;


		// Properties

		/// <summary>Gets or sets the key that an editor must match to use this styling item.</summary>
		/// <value>The key that an editor must match to use this styling item.</value>
		public object Key {
			get { return this.key; }
			set { this.key = value; }
		}

		/// <summary>Gets or sets the <see cref="Style" /> that defines the styling.</summary>
		/// <value>The <see cref="Style" /> that defines the styling.</value>
		public Style Style {
			get { return this.style; }
			set { this.style = value; }
		}

	}
}
