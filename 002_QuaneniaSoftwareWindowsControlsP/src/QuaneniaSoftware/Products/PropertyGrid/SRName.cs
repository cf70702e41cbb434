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
	}
}
