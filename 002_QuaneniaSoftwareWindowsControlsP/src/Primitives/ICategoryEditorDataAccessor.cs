using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {

	/// <summary>
	/// Represents a category editor.
	/// </summary>
	public interface ICategoryEditorDataAccessor : IDataAccessor {

		/// <summary>
		/// Gets the editor template for the category editor.
		/// </summary>
		/// <value>A <see cref="DataTemplate"/>.</value>
		DataTemplate EditorTemplate { get; }

		/// <summary>
		/// Gets the editor template resource key for the category editor.
		/// </summary>
		/// <value>An <see cref="object"/>.</value>
		object EditorTemplateKey { get; }

		/// <summary>
		/// Gets the accessors for the category editor.
		/// </summary>
		/// <value>A <see cref="PropertyDataAccessorCollection"/> object.</value>
		PropertyDataAccessorCollection Properties { get; }
	}
}
