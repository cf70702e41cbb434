using System;
using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors {

	/// <summary>
	/// Represents a collection of objects that implement <see cref="T:PropertyEditor"/>.
	/// </summary>
	public class PropertyEditorCollection : DeferrableObservableCollection< PropertyEditor > {

		/// <summary>
		/// Initializes a new instance of the <see cref="PropertyEditorCollection"/> class.
		/// </summary>
		public PropertyEditorCollection() {
		}

		/// <summary>
		/// Removes the property editors matching the specified criteria from the collection, where a <c>null</c> criterion matches any value.
		/// </summary>
		/// <param name="objectType">The type of object of the property editor to match.</param>
		/// <param name="propertyName">The name of the property of the property editor to match.</param>
		/// <param name="propertyType">The type of property of the property editor to match.</param>
		private void RemoveMatching(Type objectType, string propertyName, Type propertyType) {
			for (int index = this.Count - 1; index >= 0; index--) {
				PropertyEditor editor = this[index];
				if ((editor != null) && ((objectType == null) || (editor.ObjectType == objectType)) && ((propertyName == null) || (editor.PropertyName == propertyName)) && ((propertyType == null) || (editor.PropertyType == propertyType))) {
					this.RemoveAt(index);
				}
			}
		}

		/// <summary>
		/// Returns the name editor for the specified property on the specified object of the specified details.
		/// </summary>
		/// <param name="objectType">The type of object for the property.</param>
		/// <param name="propertyName">The name of the property.</param>
		/// <param name="propertyType">The type of the property.</param>
		/// <returns>The name editor, if one matches criteria; otherwise, null.</returns>
		public PropertyEditor GetNameEditor(Type objectType, string propertyName, Type propertyType) {
			int editorMatchOrder;
			PropertyEditor retVal = null;
			int matchOrder = int.MaxValue;
			foreach (PropertyEditor currentEditor in this) {
				if ((currentEditor != null) && (currentEditor.NameTemplate != null || currentEditor.NameTemplateKey != null || currentEditor.NameTemplateSelector != null)) {
					editorMatchOrder = currentEditor.GetMatchOrder(objectType, propertyName, propertyType, matchOrder);
					if ((editorMatchOrder <= matchOrder) && (editorMatchOrder < int.MaxValue)) {
						matchOrder = editorMatchOrder;
						retVal = currentEditor;
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Returns the value editor for the specified property on the specified object of the specified details.
		/// </summary>
		/// <param name="objectType">The type of object for the property.</param>
		/// <param name="propertyName">The name of the property.</param>
		/// <param name="propertyType">The type of the property.</param>
		/// <returns>The value editor, if one matches criteria; otherwise, null.</returns>
		public PropertyEditor GetValueEditor(Type objectType, string propertyName, Type propertyType) {
			int editorMatchOrder;
			PropertyEditor retVal = null;
			int matchOrder = int.MaxValue;
			foreach (PropertyEditor currentEditor in this) {
				if ((currentEditor != null) && (currentEditor.ValueTemplate != null || currentEditor.ValueTemplateKey != null || currentEditor.ValueTemplateSelector != null)) {
					editorMatchOrder = currentEditor.GetMatchOrder(objectType, propertyName, propertyType, matchOrder);
					if ((editorMatchOrder <= matchOrder) && (editorMatchOrder < int.MaxValue)) {
						matchOrder = editorMatchOrder;
						retVal = currentEditor;
					}
				}
			}
			return retVal;
		}

		/// <summary>
		/// Removes all property editors that match the specified criteria.
		/// </summary>
		/// <param name="propertyName">The name of the property to match.</param>
		public void Remove(string propertyName) {
			if (propertyName == null) throw new ArgumentNullException("propertyName");
			this.RemoveMatching(null, propertyName, null);
		}

		/// <summary>
		/// Removes all property editors that match the specified criteria.
		/// </summary>
		/// <param name="propertyType">The type of property to match.</param>
		public void Remove(Type propertyType) {
			if (propertyType == null) throw new ArgumentNullException("propertyType");
			this.RemoveMatching(null, null, propertyType);
		}

		/// <summary>
		/// Removes all property editors that match the specified criteria.
		/// </summary>
		/// <param name="propertyName">The name of the property to match.</param>
		/// <param name="propertyType">The type of property to match.</param>
		public void Remove(string propertyName, Type propertyType) {
			if (propertyName == null) throw new ArgumentNullException("propertyName");
			if (propertyType == null) throw new ArgumentNullException("propertyType");
			this.RemoveMatching(null, propertyName, propertyType);
		}

		/// <summary>
		/// Removes all property editors that match the specified criteria.
		/// </summary>
		/// <param name="objectType">The type of object to match.</param>
		/// <param name="propertyName">The name of the property to match.</param>
		/// <param name="propertyType">The type of property to match.</param>
		public void Remove(Type objectType, string propertyName, Type propertyType) {
			if (objectType == null) throw new ArgumentNullException("objectType");
			if (propertyName == null) throw new ArgumentNullException("propertyName");
			if (propertyType == null) throw new ArgumentNullException("propertyType");
			this.RemoveMatching(objectType, propertyName, propertyType);
		}

	}

}
