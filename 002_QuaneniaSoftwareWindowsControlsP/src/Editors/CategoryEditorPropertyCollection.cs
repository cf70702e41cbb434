using QuaneniaSoftware.Windows;
using ANIA = System.ComponentModel.ImmutableObjectAttribute;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors {
	/// <summary>
	/// Represents a collection of <see cref="CategoryEditorProperty" /> objects.
	/// </summary>
	public class CategoryEditorPropertyCollection : DeferrableObservableCollection<CategoryEditorProperty> {
		
		/// <summary>
		/// Initializes a new instance of the <see cref="CategoryEditorPropertyCollection" /> class.
		/// </summary>
		public CategoryEditorPropertyCollection() {}
	}
}
