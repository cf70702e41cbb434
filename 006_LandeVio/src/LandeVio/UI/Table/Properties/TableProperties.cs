/*
 * Exposes a table view model's word-wrap setting to a property editor through a proxy object.
 * Reads and writes of EnableWordWrap go through the base class's GetProperty and SetProperty,
 * which receive a shared DesignerProperty descriptor together with the wrapped view model.
 */
using System;
using Microsoft.Practices.Unity;
using LandeVio.UI.Designer.Properties;
using LandeVio.UI.Designer.Properties.Attributes;
using LandeVio.UI.Interception;
using LandeVio.UI.Modules.Core.ViewModels;

namespace LandeVio.UI.Table.Properties
{
    /// <summary>
    /// Proxy Object to edit Table Properties in a PropertyEditor
    /// </summary>
    [NotifyPropertyChanged]
    public sealed class TableProperties : NotifyPropertyChangedTransparentProxyBase
    {
        #region fields

        private readonly ITableViewModel _tableViewModel;

        /// <summary>
        /// Static, so one descriptor is shared by all instances; its getter and setter lambdas take
        /// the target view model as a parameter.
        /// </summary>
        private static readonly DesignerProperty<ITableViewModel, bool> TableWordWrapProp = new DesignerProperty<ITableViewModel, bool>("EnableWordWrap", r => r.EnableWordWrap, (r, v) => r.EnableWordWrap = v);

        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public TableProperties(ITableViewModel tableViewModel)
        {
            _tableViewModel = tableViewModel;
        }

        /// <summary>
        /// enables word wrap
        /// </summary>
        [LocalizedDisplayName("PropertiesDictionary.NameEnableWordWrap")]
        [LocalizedDescription("PropertiesDictionary.DescEnableWordWrap")]
        [LocalizedCategory("PropertiesDictionary.CategoryTable")]
        public bool EnableWordWrap
        {
            // The string name given to the descriptor matches this property's name,
            // EnableWordWrap.
            get { return GetProperty(TableWordWrapProp, _tableViewModel); }
            set { SetProperty(TableWordWrapProp, _tableViewModel, value); }
        }
    }
}
