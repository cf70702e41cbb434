using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Windows;
using QuaneniaSoftware.Properties.Shared;
using QuaneniaSoftware.Utilities;
using QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Primitives {
	/// <summary>
	/// A simple implementation of a custom category editor data accessor.
	/// </summary>
	public class CategoryEditorDataAccessor : DataAccessorBase, ICategoryEditorDataAccessor, System.Windows.IWeakEventListener {

		// Member variables
		private String description;
		private String displayName;
		private PropertyDataAccessorCollection properties;
		private Dictionary<IDataAccessorNotifier, bool> childNotifiers;
		private System.Windows.DataTemplate editorTemplate;
		private Object editorTemplateKey;

		/// <summary>
		/// Initializes a new instance of the <see cref="CategoryEditorDataAccessor"/> class.
		/// </summary>
		/// <param name="displayName">The display name.</param>
		/// <param name="description">The description.</param>
		public CategoryEditorDataAccessor(String displayName, String description) {
			this.displayName = displayName;
			this.description = description;
		}

		/// <summary>
		/// Gets or sets a data template to use for the editor.
		/// </summary>
		public System.Windows.DataTemplate EditorTemplate {
			get { return this.editorTemplate; }
			set { this.editorTemplate = value; }
		}

		/// <summary>
		/// Gets or sets a resource key for the data template to use for the editor.
		/// </summary>
		public Object EditorTemplateKey {
			get { return this.editorTemplateKey; }
			set { this.editorTemplateKey = value; }
		}

		/// <summary>
		/// Gets the child properties.
		/// </summary>
		public PropertyDataAccessorCollection Properties {
			get {
				if (this.properties == null) {
					this.properties = new PropertyDataAccessorCollection();
					this.properties.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(this.OnPropertiesChanged);
				}
				return this.properties;
			}
		}

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1033:InterfaceMethodsShouldBeCallableByChildTypes")]
		bool System.Windows.IWeakEventListener.ReceiveWeakEvent(System.Type managerType, object sender, System.EventArgs e) {
			if (typeof(DataAccessorNotifierEventManager) == managerType) {
				System.Windows.RoutedEventArgs routedEventArgs = e as System.Windows.RoutedEventArgs;
				if (routedEventArgs != null)
					this.OnNotify(routedEventArgs);
				return true;
			}
			return false;
		}

		private void OnPropertiesChanged(Object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e) {
			this.UpdateNotifiers();
		}

		private void UpdateNotifiers() {
			// Mark all children as unassociated
			if (this.childNotifiers != null) {
				var existingNotifier = System.Linq.Enumerable.ToArray(this.childNotifiers.Keys);
				foreach (var existing in existingNotifier)
					this.childNotifiers[existing] = false;
			}
		
			if ((this.properties != null) && (this.properties.Count > 0)) {
				foreach (IDataAccessor accessor in this.properties) {
					IDataAccessorNotifier notifier = accessor as IDataAccessorNotifier;
					if (notifier != null) {
						if (this.childNotifiers == null)
							this.childNotifiers = new Dictionary<IDataAccessorNotifier, bool>();

						// Did it already exist?
						if (this.childNotifiers.ContainsKey(notifier)) {
							// Mark it as kept
							this.childNotifiers[notifier] = true;
							continue;
						}

						// Otherwise add it
						DataAccessorNotifierEventManager.AddListener(notifier, this);
						this.childNotifiers[notifier] = true;
					}
				}
			}

			// Remove unused notifiers
			if (this.childNotifiers != null) {
				var existingNotifier1 = System.Linq.Enumerable.ToArray(this.childNotifiers.Keys);
				foreach (var existing in existingNotifier1) {
					if (!this.childNotifiers[existing]) {
						DataAccessorNotifierEventManager.RemoveListener(existing, this);
						this.childNotifiers.Remove(existing);
					}
				}
			}
		}

		/// <summary>
		/// Gets the description string.
		/// </summary>
		public override String Description { get { return this.description; } }

		/// <summary>
		/// Gets the display name.
		/// </summary>
		public override String DisplayName { get { return this.displayName; } }

		/// <summary>
		/// Creates a new <see cref="CategoryEditorDataAccessor"/> object from a <see cref="CategoryEditor"/>.
		/// </summary>
		/// <param name="editor">A <see cref="CategoryEditor"/> object.</param>
		/// <returns>The new <see cref="CategoryEditorDataAccessor"/> object.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Reliability", "CA2000:Dispose objects before losing scope")]
		public static CategoryEditorDataAccessor FromCategoryEditor(QuaneniaSoftware.Windows.Controls.PropertyGrid.Editors.CategoryEditor editor) {
			if (editor == null)
				throw new ArgumentNullException("editor");
			return new CategoryEditorDataAccessor(editor.DisplayName, editor.Description) {
				EditorTemplate = editor.EditorTemplate,
				EditorTemplateKey = editor.EditorTemplateKey
			};
		}

		/// <summary>
		/// Gets the sort importance of the category editor.
		/// </summary>
		public override PropertyGridSortImportance SortImportance { get { return PropertyGridSortImportance.CategoryEditor; } }

	}
}
