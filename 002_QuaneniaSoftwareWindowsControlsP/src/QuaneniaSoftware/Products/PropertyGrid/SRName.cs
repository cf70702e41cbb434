using System.ComponentModel;

namespace QuaneniaSoftware.Products.PropertyGrid {
	/// <summary>
	/// Identifies an SR entry.
	/// </summary>
	public enum SRName {

		/// <summary>
		/// Represents the format text to show an index in the collection item's display name.
		/// </summary>
		UIExpandableCollectionConverterIndexFormat,

		/// <summary>
		/// Represents the format text for when there are multiple items in the collection.
		/// </summary>
		UIExpandableCollectionConverterMultipleItemsFormat,

		/// <summary>
		/// Represents the text for when there are no items in the collection.
		/// </summary>
		UIExpandableCollectionConverterNoItemsText,

		/// <summary>
		/// Represents the display text when the object value is <c>null</c>.
		/// </summary>
		UIExpandableCollectionConverterNullText,

		/// <summary>
		/// Represents the text for when there is one item in the collection.
		/// </summary>
		UIExpandableCollectionConverterOneItemText,

		/// <summary>
		/// Represents the tool tip to add a property child.
		/// </summary>
		UIPropertyGridAddPropertyChildToolTip,

		/// <summary>
		/// Represents the context menu header for resetting a property value.
		/// </summary>
		UIPropertyGridContextMenuResetPropertyValueText,

		/// <summary>
		/// Represents the context menu header to toggle the summary visibility.
		/// </summary>
		UIPropertyGridContextMenuToggleSummaryVisibilityText,

		/// <summary>
		/// Represents the tool tip to remove a property child.
		/// </summary>
		UIPropertyGridRemovePropertyChildToolTip,

		/// <summary>
		/// Represents the default summary description text used when there is no description text available.
		/// </summary>
		UIPropertyGridSummaryNoDescriptionText,

		/// <summary>
		/// Represents the default summary description text used when there is no DisplayName text available.
		/// </summary>
		UIPropertyGridSummaryNoDisplayNameText,

		/// <summary>
		/// Represents the short character that toggles a check box or expander while a row has the focus.
		/// </summary>
		PropertyGridToggleExpanderWithShortcut,

		/// <summary>
		/// Represents the property path that the default category sort description sorts by (not translated).
		/// </summary>
		UIPropertyGridCategoryNoTranslate,

		/// <summary>
		/// Represents the property path that the default name sort description sorts by (not translated).
		/// </summary>
		UIPropertyGridNameNoTranslate,

	}
}
