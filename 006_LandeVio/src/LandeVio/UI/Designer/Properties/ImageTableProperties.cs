/*
 * Adds a table-column name to the image properties, held on a TableDataSource, so an image shape
 * can be linked to a data column. The stored form is the image fields followed by one
 * custom-encoded string. Legacy TableImage objects supply the column as a number converted with
 * ToBase26.
 */
using System.IO;
using App.Printing;
using LandeVio.Core;
using LandeVio.Data;
using LandeVio.Import.LegacyObjects;
using LandeVio.UI.Core.Extensions;
using LandeVio.UI.DataSource;
using LandeVio.UI.Designer.Properties.Attributes;
using LandeVio.UI.Interception;
using LandeVio.UI.Table;

namespace LandeVio.UI.Designer.Properties
{
    [NotifyPropertyChanged]
    public sealed class ImageTableProperties : ImageFileProperties
    {
        #region Dependency Properties
        /// <summary>
        /// A single static NullTableDataProvider is shared by every instance as the provider for
        /// the default TableDataSource.
        /// </summary>
        private static readonly ITableDataProvider _dataSource = new NullTableDataProvider();

        private static readonly DesignerProperty<TableDataSource, string> TableColumnProperty =
            new DesignerProperty<TableDataSource, string>(StringLookup.Get(2263), string.Empty, source => source.TableColumn1, (source, value) => source.TableColumn1 = value);

        /// <summary>
        /// Each instance starts with its own TableDataSource, so TableColumn has a non-null target
        /// before any binding replaces it.
        /// </summary>
        private TableDataSource _tableDataSource = new TableDataSource(_dataSource);

        [LocalizedDisplayName("PropertiesDictionary.NameTableColumn"), LocalizedCategory("PropertiesDictionary.CategoryDataSource"), LocalizedDescription("PropertiesDictionary.DescTableColumn")]
        public string TableColumn
        {
            get { return GetProperty(TableColumnProperty, _tableDataSource); }
            set { SetProperty(TableColumnProperty, _tableDataSource, value); }
        }
        #endregion

        /// <summary>
        /// Set DependencyProperties binding for target. Also sets the target property if the given object is the correct type.
        /// </summary>
        /// <param name="target">Target object to bind</param>
        public override void SetupShapeBindings(object target)
        {
            // The base binding runs first so the image is captured; a TableDataSource target then
            // replaces the default source, and other targets leave it as is.
            base.SetupShapeBindings(target);

            if (target is TableDataSource)
                _tableDataSource = target as TableDataSource;
        }

        #region Database
        public override void Encode(BinaryWriter writer)
        {
            base.Encode(writer);
            // Written after all the image fields, so Decode must read it only after base.Decode
            // has consumed them.
            writer.WriteCustomString(TableColumn);
        }

        public override void Decode(BinaryReader reader, ShapeBasicProperties properties)
        {
            base.Decode(reader, properties);

            // If the passed object is not an ImageTableProperties, the column string is left
            // unread in the stream.
            var imageData = properties as ImageTableProperties;
            if (imageData == null)
                return;

            imageData.TableColumn = reader.ReadCustomString();
        }
        #endregion

        #region Legacy Import
        public override void SetPropertiesFromLegacy(GrObject obj, ShapeBasicProperties properties)
        {
            base.SetPropertiesFromLegacy(obj, properties);

            var imageData = properties as ImageTableProperties;
            if (imageData == null)
                return;

            var constImage = obj as TableImage;
            if (constImage == null)
                return;

            imageData.TableColumn = constImage.Column.ToBase26();
        }
        #endregion
    }
}
