using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>Represents a collection of property editor stylings.</summary>
	public class PropertyEditorStyleCollection : DeferrableObservableCollection<PropertyEditorStyle> {}
}
