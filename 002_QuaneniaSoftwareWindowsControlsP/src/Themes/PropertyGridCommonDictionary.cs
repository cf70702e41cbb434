using System.Windows;

namespace QuaneniaSoftware.Windows.Controls.PropertyGrid.Themes {
	/// <summary>
	/// Implements the common resource dictionary for themed controls.
	/// </summary>
	public abstract class PropertyGridCommonDictionary : PropertyGridBaseDictionary {

		// Fields
		private static ComponentResourceKey _addPropertyChildNormalBrushKey;
		private static ComponentResourceKey _addPropertyChildWarningBrushKey;
		private static ComponentResourceKey _backgroundDisabledBrushKey;
		private static ComponentResourceKey _backgroundNormalBrushKey;
		private static ComponentResourceKey _borderBrushKey;
		private static ComponentResourceKey _categoryHeaderBackgroundBrushKey;
		private static ComponentResourceKey _categoryHeaderForegroundBrushKey;
		private static ComponentResourceKey _foregroundDisabledBrushKey;
		private static ComponentResourceKey _foregroundNormalBrushKey;
		private static ComponentResourceKey _marginBackgroundBrushKey;
		private static ComponentResourceKey _removePropertyChildNormalBrushKey;
		private static ComponentResourceKey _removePropertyChildWarningBrushKey;
		private static ComponentResourceKey _selectionActiveForegroundBrushKey;
		private static ComponentResourceKey _selectionActiveInnerBackgroundBrushKey;
		private static ComponentResourceKey _selectionActiveOuterBackgroundBrushKey;
		private static ComponentResourceKey _selectionActiveOuterBorderBrushKey;
		private static ComponentResourceKey _selectionInactiveForegroundBrushKey;
		private static ComponentResourceKey _selectionInactiveInnerBackgroundBrushKey;
		private static ComponentResourceKey _selectionInactiveOuterBackgroundBrushKey;
		private static ComponentResourceKey _selectionInactiveOuterBorderBrushKey;
		private static ComponentResourceKey _summaryBackgroundBrushKey;
		private static ComponentResourceKey _summarySplitterBackgroundBrushKey;
		private static ComponentResourceKey _expansionToggleButtonStyleKey;
		private static ComponentResourceKey _nameCellContainerStyleKey;
		private static ComponentResourceKey _popupButtonStyleKey;
		private static ComponentResourceKey _summarySplitterThumbStyleKey;
		private static ComponentResourceKey _valueCellContainerStyleKey;
		private static ComponentResourceKey _nameCellControlTemplateKey;

		/// <summary>
		/// Gets a resource key that can be used to retrieve a <see cref="System.Windows.Media.Brush"/> that should be applied where the normal state background is required.
		/// </summary>
		/// <returns>
		/// A <see cref="ComponentResourceKey"/> used to retrieve a <see cref="System.Windows.Media.Brush"/> instance.
		/// </returns>

		public static ResourceKey AddPropertyChildNormalBrushKey {
			get {
				if (_addPropertyChildNormalBrushKey == null) {
					_addPropertyChildNormalBrushKey = new ComponentResourceKey(typeof(PropertyGrid), "AddPropertyChildNormalBrushKey");
				}
				return _addPropertyChildNormalBrushKey;
			}
		}

		/// <summary>
		/// Gets a resource key that can be used to retrieve a <see cref="System.Windows.Media.Brush"/> that should be applied where the hover state background is required.
		/// </summary>
		/// <returns>
		/// A <see cref="ComponentResourceKey"/> used to retrieve a <see cref="System.Windows.Media.Brush"/> instance.
		/// </returns>

		public static ResourceKey AddPropertyChildHoverBrushKey {
			get {
				if (_addPropertyChildWarningBrushKey == null) {
					_addPropertyChildWarningBrushKey = new ComponentResourceKey(typeof(PropertyGrid), "AddPropertyChildHoverBrushKey");
				}
				return _addPropertyChildWarningBrushKey;
			}
		}

		/// <summary>
		/// Gets a resource key that can be used to retrieve a <see cref="System.Windows.Media.Brush"/> that should be applied where the disabled state background is required.
		/// </summary>
		/// <returns>
		/// A <see cref="ComponentResourceKey"/> used to retrieve a <see cref="System.Windows.Media.Brush"/> instance.
		/// </returns>

		public static ResourceKey BackgroundDisabledBrushKey {
			get {
				if (_backgroundDisabledBrushKey == null) {
					_backgroundDisabledBrushKey = new ComponentResourceKey(typeof(PropertyGrid), "BackgroundDisabledBrushKey");
				}
				return _backgroundDisabledBrushKey;
			}
		}

		/// <summary>
		/// Gets a resource key that can be used to retrieve a <see cref="System.Windows.Media.Brush"/> that should be applied where the normal state background is required.
		/// </summary>
		/// <returns>
		/// A <see cref="ComponentResourceKey"/> used to retrieve a <see cref="System.Windows.Media.Brush"/> instance.
		/// </returns>

		public static ResourceKey BackgroundNormalBrushKey {
			get {
				if (_backgroundNormalBrushKey == null) {
					_backgroundNormalBrushKey = new ComponentResourceKey(typeof(PropertyGrid), "BackgroundNormalBrushKey");
				}
				return _backgroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Gets a resource key that can be used to retrieve a <see cref="System.Windows.Media.Brush"/> that should be applied where the border is required.
		/// </summary>
		/// <returns>
		/// A <see cref="ComponentResourceKey"/> used to retrieve a <see cref="System.Windows.Media.Brush"/> instance.
		/// </returns>

		public static ResourceKey BorderBrushKey {
			get {
				if (_borderBrushKey == null) {
					_borderBrushKey = new ComponentResourceKey(typeof(PropertyGrid), "BorderBrushKey");
				}
				return _borderBrushKey;
			}
		}

		/// <summary>
		/// Gets a resource key that can be used to retrieve a <see cref="System.Windows.Media.Brush"/> that should be applied where the category header background is required.
		/// </summary>
		/// <returns>
		/// A <see cref="ComponentResourceKey"/> used to retrieve a <see cref="System.Windows.Media.Brush"/> instance.
		/// </returns>

		public static ResourceKey CategoryHeaderBackgroundBrushKey {
			get {
				if (_categoryHeaderBackgroundBrushKey == null) {
					_categoryHeaderBackgroundBrushKey = new ComponentResourceKey(typeof(PropertyGrid), "CategoryHeaderBackgroundBrushKey");
				}
				return _categoryHeaderBackgroundBrushKey;
			}
		}

		/// <summary>
		/// Gets a resource key that can be used to retrieve a <see cref="System.Windows.Media.Brush"/> that should be applied where the category header foreground is required.
		/// </summary>
		/// <returns>
		/// A <see cref="ComponentResourceKey"/> used to retrieve a <see cref="System.Windows.Media.Brush"/> instance.
		/// </returns>

		public static ResourceKey CategoryHeaderForegroundBrushKey {
			get {
				if (_categoryHeaderForegroundBrushKey == null) {
					_categoryHeaderForegroundBrushKey = new ComponentResourceKey(typeof(PropertyGrid), "CategoryHeaderForegroundBrushKey");
				}
				return _categoryHeaderForegroundBrushKey;
			}
		}

		/// <summary>
		/// Gets a resource key that can be used to retrieve a <see cref="System.Windows.Media.Brush"/> that should be applied where the disabled state foreground is required.
		/// </summary>
		/// <returns>
		/// A <see cref="ComponentResourceKey"/> used to retrieve a <see cref="System.Windows.Media.Brush"/> instance.
		/// </returns>

		public static ResourceKey ForegroundDisabledBrushKey {
			get {
				if (_foregroundDisabledBrushKey == null) {
					_foregroundDisabledBrushKey = new ComponentResourceKey(typeof(PropertyGrid), "ForegroundDisabledBrushKey");
				}
				return _foregroundDisabledBrushKey;
			}
		}

		/// <summary>
		/// Gets a resource key that can be used to retrieve a <see cref="System.Windows.Media.Brush"/> that should be applied where the normal state foreground is required.
		/// </summary>
		/// <returns>
		/// A <see cref="ComponentResourceKey"/> used to retrieve a <see cref="System.Windows.Media.Brush"/> instance.
		/// </returns>

		public static ResourceKey ForegroundNormalBrushKey {
			get {
				if (_foregroundNormalBrushKey == null) {
					_foregroundNormalBrushKey = new ComponentResourceKey(typeof(PropertyGrid), "ForegroundNormalBrushKey");
				}
				return _foregroundNormalBrushKey;
			}
		}

		/// <summary>
		/// Gets a resource key that can be used to retrieve a <see cref="System.Windows.Media.Brush"/> that should be applied where the margin background is required.
		/// </summary>
		/// <returns>
		/// A <see cref="ComponentResourceKey"/> used to retrieve a <see cref="System.Windows.Media.Brush"/> instance.
		/// </returns>

		public static ResourceKey MarginBackgroundBrushKey {
			get {
				if (_marginBackgroundBrushKey == null) {
					_marginBackgroundBrushKey = new ComponentResourceKey(typeof(PropertyGrid), "MarginBackgroundBrushKey");
				}
				return _marginBackgroundBrushKey;
			}
		}

		/// <summary>
		/// Gets a resource key that can be used to retrieve a <see cref="System.Windows.Media.Brush"/> that should be applied where the normal state background is required.
		/// </summary>
		/// <returns>
		/// A <see cref="ComponentResourceKey"/> used to retrieve a <see cref="System.Windows.Media.Brush"/> instance.
		/// </returns>

		public static ResourceKey RemovePropertyChildNormalBrushKey {
			get {
				if (_removePropertyChildNormalBrushKey == null) {
					_removePropertyChildNormalBrushKey = new ComponentResourceKey(typeof(PropertyGrid), "RemovePropertyChildNormalBrushKey");
				}
				return _removePropertyChildNormalBrushKey;
			}
		}

		/// <summary>
		/// Gets a resource key that can be used to retrieve a <see cref="System.Windows.Media.Brush"/> that should be applied where the hover state background is required.
		/// </summary>
		/// <returns>
		/// A <see cref="ComponentResourceKey"/> used to retrieve a <see cref="System.Windows.Media.Brush"/> instance.
		/// </returns>

		public static ResourceKey RemovePropertyChildHoverBrushKey {
			get {
				if (_removePropertyChildWarningBrushKey == null) {
					_removePropertyChildWarningBrushKey = new ComponentResourceKey(typeof(PropertyGrid), "RemovePropertyChildHoverBrushKey");
				}
				return _removePropertyChildWarningBrushKey;
			}
		}

		/// <summary>
		/// Gets a resource key that can be used to retrieve a <see cref="System.Windows.Media.Brush"/> that should be applied where the selection active foreground is required.
		/// </summary>
		/// <returns>
		/// A <see cref="ComponentResourceKey"/> used to retrieve a <see cref="System.Windows.Media.Brush"/> instance.
		/// </returns>

		public static ResourceKey SelectionActiveForegroundBrushKey {
			get {
				if (_selectionActiveForegroundBrushKey == null) {
					_selectionActiveForegroundBrushKey = new ComponentResourceKey(typeof(PropertyGrid), "SelectionActiveForegroundBrushKey");
				}
				return _selectionActiveForegroundBrushKey;
			}
		}

		/// <summary>
		/// Gets a resource key that can be used to retrieve a <see cref="System.Windows.Media.Brush"/> that should be applied where the selection active inner background is required.
		/// </summary>
		/// <returns>
		/// A <see cref="ComponentResourceKey"/> used to retrieve a <see cref="System.Windows.Media.Brush"/> instance.
		/// </returns>

		public static ResourceKey SelectionActiveInnerBackgroundBrushKey {
			get {
				if (_selectionActiveInnerBackgroundBrushKey == null) {
					_selectionActiveInnerBackgroundBrushKey = new ComponentResourceKey(typeof(PropertyGrid), "SelectionActiveInnerBackgroundBrushKey");
				}
				return _selectionActiveInnerBackgroundBrushKey;
			}
		}

		/// <summary>
		/// Gets a resource key that can be used to retrieve a <see cref="System.Windows.Media.Brush"/> that should be applied where the selection active outer background is required.
		/// </summary>
		/// <returns>
		/// A <see cref="ComponentResourceKey"/> used to retrieve a <see cref="System.Windows.Media.Brush"/> instance.
		/// </returns>

		public static ResourceKey SelectionActiveOuterBackgroundBrushKey {
			get {
				if (_selectionActiveOuterBackgroundBrushKey == null) {
					_selectionActiveOuterBackgroundBrushKey = new ComponentResourceKey(typeof(PropertyGrid), "SelectionActiveOuterBackgroundBrushKey");
				}
				return _selectionActiveOuterBackgroundBrushKey;
			}
		}

		/// <summary>
		/// Gets a resource key that can be used to retrieve a <see cref="System.Windows.Media.Brush"/> that should be applied where the selection active outer border is required.
		/// </summary>
		/// <returns>
		/// A <see cref="ComponentResourceKey"/> used to retrieve a <see cref="System.Windows.Media.Brush"/> instance.
		/// </returns>

		public static ResourceKey SelectionActiveOuterBorderBrushKey {
			get {
				if (_selectionActiveOuterBorderBrushKey == null) {
					_selectionActiveOuterBorderBrushKey = new ComponentResourceKey(typeof(PropertyGrid), "SelectionActiveOuterBorderBrushKey");
				}
				return _selectionActiveOuterBorderBrushKey;
			}
		}

		/// <summary>
		/// Gets a resource key that can be used to retrieve a <see cref="System.Windows.Media.Brush"/> that should be applied where the selection inactive foreground is required.
		/// </summary>
		/// <returns>
		/// A <see cref="ComponentResourceKey"/> used to retrieve a <see cref="System.Windows.Media.Brush"/> instance.
		/// </returns>

		public static ResourceKey SelectionInactiveForegroundBrushKey {
			get {
				if (_selectionInactiveForegroundBrushKey == null) {
					_selectionInactiveForegroundBrushKey = new ComponentResourceKey(typeof(PropertyGrid), "SelectionInactiveForegroundBrushKey");
				}
				return _selectionInactiveForegroundBrushKey;
			}
		}

		/// <summary>
		/// Gets a resource key that can be used to retrieve a <see cref="System.Windows.Media.Brush"/> that should be applied where the selection inactive inner background is required.
		/// </summary>
		/// <returns>
		/// A <see cref="ComponentResourceKey"/> used to retrieve a <see cref="System.Windows.Media.Brush"/> instance.
		/// </returns>

		public static ResourceKey SelectionInactiveInnerBackgroundBrushKey {
			get {
				if (_selectionInactiveInnerBackgroundBrushKey == null) {
					_selectionInactiveInnerBackgroundBrushKey = new ComponentResourceKey(typeof(PropertyGrid), "SelectionInactiveInnerBackgroundBrushKey");
				}
				return _selectionInactiveInnerBackgroundBrushKey;
			}
		}

		/// <summary>
		/// Gets a resource key that can be used to retrieve a <see cref="System.Windows.Media.Brush"/> that should be applied where the selection inactive outer background is required.
		/// </summary>
		/// <returns>
		/// A <see cref="ComponentResourceKey"/> used to retrieve a <see cref="System.Windows.Media.Brush"/> instance.
		/// </returns>

		public static ResourceKey SelectionInactiveOuterBackgroundBrushKey {
			get {
				if (_selectionInactiveOuterBackgroundBrushKey == null) {
					_selectionInactiveOuterBackgroundBrushKey = new ComponentResourceKey(typeof(PropertyGrid), "SelectionInactiveOuterBackgroundBrushKey");
				}
				return _selectionInactiveOuterBackgroundBrushKey;
			}
		}

		/// <summary>
		/// Gets a resource key that can be used to retrieve a <see cref="System.Windows.Media.Brush"/> that should be applied where the selection inactive outer border is required.
		/// </summary>
		/// <returns>
		/// A <see cref="ComponentResourceKey"/> used to retrieve a <see cref="System.Windows.Media.Brush"/> instance.
		/// </returns>

		public static ResourceKey SelectionInactiveOuterBorderBrushKey {
			get {
				if (_selectionInactiveOuterBorderBrushKey == null) {
					_selectionInactiveOuterBorderBrushKey = new ComponentResourceKey(typeof(PropertyGrid), "SelectionInactiveOuterBorderBrushKey");
				}
				return _selectionInactiveOuterBorderBrushKey;
			}
		}

		/// <summary>
		/// Gets a resource key that can be used to retrieve a <see cref="System.Windows.Media.Brush"/> that should be applied where the summary background is required.
		/// </summary>
		/// <returns>
		/// A <see cref="ComponentResourceKey"/> used to retrieve a <see cref="System.Windows.Media.Brush"/> instance.
		/// </returns>

		public static ResourceKey SummaryBackgroundBrushKey {
			get {
				if (_summaryBackgroundBrushKey == null) {
					_summaryBackgroundBrushKey = new ComponentResourceKey(typeof(PropertyGrid), "SummaryBackgroundBrushKey");
				}
				return _summaryBackgroundBrushKey;
			}
		}

		/// <summary>
		/// Gets a resource key that can be used to retrieve a <see cref="System.Windows.Media.Brush"/> that should be applied where the summary splitter background is required.
		/// </summary>
		/// <returns>
		/// A <see cref="ComponentResourceKey"/> used to retrieve a <see cref="System.Windows.Media.Brush"/> instance.
		/// </returns>

		public static ResourceKey SummarySplitterBackgroundBrushKey {
			get {
				if (_summarySplitterBackgroundBrushKey == null) {
					_summarySplitterBackgroundBrushKey = new ComponentResourceKey(typeof(PropertyGrid), "SummarySplitterBackgroundBrushKey");
				}
				return _summarySplitterBackgroundBrushKey;
			}
		}

		public static ResourceKey ExpansionToggleButtonStyleKey {
			get {
				if (_expansionToggleButtonStyleKey == null) {
					_expansionToggleButtonStyleKey = new ComponentResourceKey(typeof(PropertyGrid), "ExpansionToggleButtonStyleKey");
				}
				return _expansionToggleButtonStyleKey;
			}
		}

		public static ResourceKey NameCellContainerStyleKey {
			get {
				if (_nameCellContainerStyleKey == null) {
					_nameCellContainerStyleKey = new ComponentResourceKey(typeof(PropertyGrid), "NameCellContainerStyleKey");
				}
				return _nameCellContainerStyleKey;
			}
		}

		public static ResourceKey PopupButtonStyleKey {
			get {
				if (_popupButtonStyleKey == null) {
					_popupButtonStyleKey = new ComponentResourceKey(typeof(PropertyGrid), "PopupButtonStyleKey");
				}
				return _popupButtonStyleKey;
			}
		}

		public static ResourceKey SummarySplitterThumbStyleKey {
			get {
				if (_summarySplitterThumbStyleKey == null) {
					_summarySplitterThumbStyleKey = new ComponentResourceKey(typeof(PropertyGrid), "SummarySplitterThumbStyleKey");
				}
				return _summarySplitterThumbStyleKey;
			}
		}

		public static ResourceKey ValueCellContainerStyleKey {
			get {
				if (_valueCellContainerStyleKey == null) {
					_valueCellContainerStyleKey = new ComponentResourceKey(typeof(PropertyGrid), "ValueCellContainerStyleKey");
				}
				return _valueCellContainerStyleKey;
			}
		}

		public static ResourceKey NameCellControlTemplateKey {
			get {
				if (_nameCellControlTemplateKey == null) {
					_nameCellControlTemplateKey = new ComponentResourceKey(typeof(PropertyGrid), "NameCellControlTemplateKey");
				}
				return _nameCellControlTemplateKey;
			}
		}
	}
}
