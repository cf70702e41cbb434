using System.Windows;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors {
	
	/// <summary>
	/// Represents a list modifier for <see cref="PropertyEditorCollection"/> objects.
	/// </summary>
	public class PropertyEditorsModifier : ListModifier<PropertyEditor> {

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyEditorsModifier"/> class.
		/// </summary>
		public PropertyEditorsModifier()
			: base(BuiltinEditors.PropertyEditors) {
		}

	}

	/// <summary>
	/// Represents an action used to add a property editor to the <see cref="PropertyEditorCollection"/> collection.
	/// </summary>
	public class PropertyEditorsModifierActionAdd : ListModifierActionAdd< PropertyEditor > {
	}

	/// <summary>
	/// Represents an action used to clear all property editors from the <see cref="PropertyEditorCollection"/> collection.
	/// </summary>
	public class PropertyEditorsModifierActionClear : ListModifierActionClear< PropertyEditor > {
	}

	/// <summary>
	/// Represents an action used to remove a property editor from the <see cref="PropertyEditorCollection"/> collection.
	/// </summary>
	public class PropertyEditorsModifierActionRemove : ListModifierActionRemove< PropertyEditor > {
	}

	/// <summary>
	/// Represents an action used to set a property editor in the <see cref="PropertyEditorCollection"/> collection.
	/// </summary>
	public class PropertyEditorsModifierActionSet : ListModifierActionSet< PropertyEditor > {
	}

}
