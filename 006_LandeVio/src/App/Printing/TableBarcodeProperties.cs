/*
 * Exposes eight table data-source settings as designer-editable properties: five column names, a
 * delimiter kind, a user delimiter, a force-delimiter flag and an upper-case flag. None of the
 * values is stored on this class. Each public property forwards to the base GetProperty or
 * SetProperty with a static DesignerProperty descriptor and the TableDataSource currently held in
 * tableDataSource. The static constructor builds all the descriptors. SetupShapeBindings can swap
 * in the shape's own TableDataSource. Encode and Decode stream the values in one fixed order after
 * the base data, and SetPropertiesFromLegacy fills them from a legacy TableBarcode object.
 */
using System;
using System.IO;
using System.Windows;
using LandeVio.Core;
using LandeVio.UI.Core.Extensions;
using LandeVio.Import.LegacyObjects;
using LandeVio.UI;
using LandeVio.UI.Interception;
using LandeVio.UI.DataSource;
using LandeVio.UI.Designer.Properties;
using LandeVio.UI.Designer.Properties.Attributes;

namespace App.Printing
{
    [NotifyPropertyChanged]
    internal sealed class TableBarcodeProperties : BarcodeConstantProperties
    {
        /// <summary>
        /// Builds the shared nullDataProvider and one descriptor per setting. Each descriptor
        /// combines a resource key, a default value, and a getter and setter lambda that reach into
        /// a TableDataSource. Because the descriptors are static, every instance uses them, and
        /// each call supplies the data source the lambdas act on.
        /// </summary>
        static TableBarcodeProperties()
        {
            // Must be assigned here because the instance field initializer for tableDataSource
            // reads nullDataProvider. The static constructor runs before the first instance is
            // created, so that initializer never sees the field unset.
            nullDataProvider = new LandeVio.UI.Table.NullTableDataProvider();
            // The key string matches the LocalizedDescription key on TableColumn1, so the
            // descriptor and the attribute refer to the same resource entry. The same pattern
            // repeats for each setting below.
            var column1Name = "PropertiesDictionary.DescTableColumn1";
            var column1Default = string.Empty;
            // The getter and setter lambdas take the data source as a parameter instead of
            // capturing one. This lets a single static descriptor serve whichever TableDataSource
            // an instance is bound to.
            var column1Getter = new Func<TableDataSource, string>(c => c.TableColumn1);
            var column1Setter = new Action<TableDataSource, string>((c, v) => c.TableColumn1 = v);

            tableColumn1Property = new DesignerProperty<TableDataSource, string>(
                column1Name,
                column1Default,
                column1Getter,
                column1Setter
            );

            var column2Name = "PropertiesDictionary.DescTableColumn2";
            var column2Default = string.Empty;
            var column2Getter = new Func<TableDataSource, string>(c => c.TableColumn2);
            var column2Setter = new Action<TableDataSource, string>((c, v) => c.TableColumn2 = v);

            tableColumn2Property = new DesignerProperty<TableDataSource, string>(
                column2Name,
                column2Default,
                column2Getter,
                column2Setter
            );

            var column3Name = "PropertiesDictionary.DescTableColumn3";
            var column3Default = string.Empty;
            var column3Getter = new Func<TableDataSource, string>(c => c.TableColumn3);
            var column3Setter = new Action<TableDataSource, string>((c, v) => c.TableColumn3 = v);

            tableColumn3Property = new DesignerProperty<TableDataSource, string>(
                column3Name,
                column3Default,
                column3Getter,
                column3Setter
            );

            var column4Name = "PropertiesDictionary.DescTableColumn4";
            var column4Default = string.Empty;
            var column4Getter = new Func<TableDataSource, string>(c => c.TableColumn4);
            var column4Setter = new Action<TableDataSource, string>((c, v) => c.TableColumn4 = v);

            tableColumn4Property = new DesignerProperty<TableDataSource, string>(
                column4Name,
                column4Default,
                column4Getter,
                column4Setter
            );

            var column5Name = "PropertiesDictionary.DescTableColumn5";
            var column5Default = string.Empty;
            var column5Getter = new Func<TableDataSource, string>(c => c.TableColumn5);
            var column5Setter = new Action<TableDataSource, string>((c, v) => c.TableColumn5 = v);

            tableColumn5Property = new DesignerProperty<TableDataSource, string>(
                column5Name,
                column5Default,
                column5Getter,
                column5Setter
            );

            var delimiterName = "PropertiesDictionary.DescDelimiter";
            // The delimiter descriptor defaults to Delimiter.Tab, while all five column names and
            // the user delimiter default to an empty string.
            var delimiterDefault = LandeVio.UI.Delimiter.Tab;
            var delimiterGetter = new Func<TableDataSource, Delimiter>(c => c.Delimiter);
            var delimiterSetter = new Action<TableDataSource, Delimiter>((c, v) => c.Delimiter = v);

            delimiterProperty = new DesignerProperty<TableDataSource, Delimiter>(
                delimiterName,
                delimiterDefault,
                delimiterGetter,
                delimiterSetter
            );

            var userDelimiterName = "PropertiesDictionary.DescUserDelimiter";
            var userDelimiterDefault = string.Empty;
            var userDelimiterGetter = new Func<TableDataSource, string>(c => c.UserDelimiter);
            var userDelimiterSetter = new Action<TableDataSource, string>((c, v) => c.UserDelimiter = v);

            userDelimiterProperty = new DesignerProperty<TableDataSource, string>(
                userDelimiterName,
                userDelimiterDefault,
                userDelimiterGetter,
                userDelimiterSetter
            );

            var forceDelimiterName = "PropertiesDictionary.DescForceDelimiter";
            // Both boolean settings default to false. The constants are typed Boolean to match the
            // DesignerProperty<TableDataSource, Boolean> type argument.
            const Boolean forceDelimiterDefault = false;
            var forceDelimiterGetter = new Func<TableDataSource, Boolean>(c => c.ForceDelimiter);
            var forceDelimiterSetter = new Action<TableDataSource, Boolean>((c, v) => c.ForceDelimiter = v);

            forceDelimiterProperty = new DesignerProperty<TableDataSource, Boolean>(
                forceDelimiterName,
                forceDelimiterDefault,
                forceDelimiterGetter,
                forceDelimiterSetter
            );

            var upperCaseName = "PropertiesDictionary.DescUpperCase";
            const Boolean upperCaseDefault = false;
            var upperCaseGetter = new Func<TableDataSource, Boolean>(c => c.UpperCase);
            var upperCaseSetter = new Action<TableDataSource, Boolean>((c, v) => c.UpperCase = v);

            upperCaseProperty = new DesignerProperty<TableDataSource, Boolean>(
                upperCaseName,
                upperCaseDefault,
                upperCaseGetter,
                upperCaseSetter
            );
        }


        /// <summary>
        /// Each instance starts with its own TableDataSource built over the shared provider, so the
        /// properties can be read and set before a shape is bound. SetupShapeBindings may later
        /// replace this reference.
        /// </summary>
        private TableDataSource tableDataSource = new TableDataSource(nullDataProvider);

        /// <summary>
        /// One provider instance is shared by every default TableDataSource created by this class.
        /// </summary>
        private static readonly LandeVio.UI.Table.ITableDataProvider nullDataProvider;

        #region TableColumn1
        
        /// <summary>
        /// Gets or sets name of the column 1 in datasource.
        /// </summary>
        /// <value>
        /// The name of the column 1 in datasource.
        /// </value>
        [LocalizedDescription("PropertiesDictionary.DescTableColumn1")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        [LocalizedDisplayName("PropertiesDictionary.NameTableColumn1")]
        public String TableColumn1
        {
            // Reads from whichever TableDataSource is bound at the moment of the call. After a
            // rebinding, the same property returns the new source's value.
            get { return GetProperty(tableColumn1Property, tableDataSource); }
            set { SetProperty(tableColumn1Property, tableDataSource, value); }
        }

        /// <summary>
        /// The two-dimensional table column 1 property.
        /// </summary>
        private static readonly DesignerProperty<TableDataSource, String> tableColumn1Property;

        #endregion

        #region TableColumn2
        
        /// <summary>
        /// Gets or sets name of the column 2 in datasource.
        /// </summary>
        /// <value>
        /// The name of the column 2 in datasource.
        /// </value>
        [LocalizedDescription("PropertiesDictionary.DescTableColumn2")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        [LocalizedDisplayName("PropertiesDictionary.NameTableColumn2")]
        public String TableColumn2
        {
            // Same forwarding as TableColumn1, using the column 2 descriptor against the current
            // data source.
            get { return GetProperty(tableColumn2Property, tableDataSource); }
            set { SetProperty(tableColumn2Property, tableDataSource, value); }
        }

        /// <summary>
        /// The two-dimensional table column 2 property.
        /// </summary>
        private static readonly DesignerProperty<TableDataSource, String> tableColumn2Property;

        #endregion

        #region TableColumn3
        
        /// <summary>
        /// Gets or sets name of the column 3 in datasource.
        /// </summary>
        /// <value>
        /// The name of the column 3 in datasource.
        /// </value>
        [LocalizedDescription("PropertiesDictionary.DescTableColumn3")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        [LocalizedDisplayName("PropertiesDictionary.NameTableColumn3")]
        public String TableColumn3
        {
            get { return GetProperty(tableColumn3Property, tableDataSource); }
            set { SetProperty(tableColumn3Property, tableDataSource, value); }
        }

        /// <summary>
        /// The two-dimensional table column 3 property.
        /// </summary>
        private static readonly DesignerProperty<TableDataSource, String> tableColumn3Property;

        #endregion

        #region TableColumn4
        
        /// <summary>
        /// Gets or sets name of the column 4 in datasource.
        /// </summary>
        /// <value>
        /// The name of the column 4 in datasource.
        /// </value>
        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        [LocalizedDescription("PropertiesDictionary.DescTableColumn4")]
        [LocalizedDisplayName("PropertiesDictionary.NameTableColumn4")]
        public String TableColumn4
        {
            get { return GetProperty(tableColumn4Property, tableDataSource); }
            set { SetProperty(tableColumn4Property, tableDataSource, value); }
        }

        /// <summary>
        /// The two-dimensional table column 4 property.
        /// </summary>
        private static readonly DesignerProperty<TableDataSource, String> tableColumn4Property;

        #endregion

        #region TableColumn5
        
        /// <summary>
        /// Gets or sets name of the column 5 in datasource.
        /// </summary>
        /// <value>
        /// The name of the column 5 in datasource.
        /// </value>
        [LocalizedDescription("PropertiesDictionary.DescTableColumn5")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        [LocalizedDisplayName("PropertiesDictionary.NameTableColumn5")]
        public String TableColumn5
        {
            // The last of the five column-name properties, and the last column written by Encode.
            get { return GetProperty(tableColumn5Property, tableDataSource); }
            set { SetProperty(tableColumn5Property, tableDataSource, value); }
        }

        /// <summary>
        /// The two-dimensional table column 5 property.
        /// </summary>
        private static readonly DesignerProperty<TableDataSource, String> tableColumn5Property;

        #endregion

        #region Delimiter
        
        /// <summary>
        /// Gets or sets used delimiter.
        /// </summary>
        /// <value>
        /// The delimiter.
        /// </value>
        [LocalizedDescription("PropertiesDictionary.DescDelimiter")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        [LocalizedDisplayName("PropertiesDictionary.NameDelimiter")]
        public LandeVio.UI.Delimiter Delimiter
        {
            // The Delimiter value is the one Encode writes as an Int32 and Decode casts back.
            get { return GetProperty(delimiterProperty, tableDataSource); }
            set { SetProperty(delimiterProperty, tableDataSource, value); }
        }

        /// <summary>
        /// The two-dimensional table delimiter property.
        /// </summary>
        private static readonly DesignerProperty<TableDataSource, Delimiter> delimiterProperty;

        #endregion

        #region UserDelimiter

        /// <summary>
        /// Gets or sets the user specified delimiter.
        /// </summary>
        /// <value>
        /// The user delimiter.
        /// </value>
        [LocalizedDescription("PropertiesDictionary.DescUserDelimiter")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        [LocalizedDisplayName("PropertiesDictionary.NameUserDelimiter")]
        public String UserDelimiter
        {
            // UserDelimiter is kept as a separate string next to Delimiter. Encode, Decode and the
            // legacy import all carry it whatever Delimiter holds.
            get { return GetProperty(userDelimiterProperty, tableDataSource); }
            set { SetProperty(userDelimiterProperty, tableDataSource, value); }
        }

        /// <summary>
        /// The two-dimensional user delimiter property.
        /// </summary>
        private static readonly DesignerProperty<TableDataSource, String> userDelimiterProperty;

        #endregion

        #region ForceDelimiter

        /// <summary>
        /// Gets or sets a value indicating whether to force delimiter even when no values.
        /// </summary>
        /// <value>
        ///   <c>true</c> if [force delimiter]; otherwise, <c>false</c>.
        /// </value>
        [LocalizedDescription("PropertiesDictionary.DescForceDelimiter")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        [LocalizedDisplayName("PropertiesDictionary.NameForceDelimiter")]
        public Boolean ForceDelimiter
        {
            // Both accessors pass through the base class, so any change handling there applies
            // equally to this flag.
            get { return GetProperty(forceDelimiterProperty, tableDataSource); }
            set { SetProperty(forceDelimiterProperty, tableDataSource, value); }
        }

        /// <summary>
        /// The two-dimensional force delimiter property.
        /// </summary>
        private static readonly DesignerProperty<TableDataSource, Boolean> forceDelimiterProperty;

        #endregion

        #region UpperCase

        /// <summary>
        /// Gets or sets a value indicating whether the values should be made upper case.
        /// </summary>
        /// <value>
        ///   <c>true</c> if upper case; otherwise, <c>false</c>.
        /// </value>
        [LocalizedDescription("PropertiesDictionary.DescUpperCase")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        [LocalizedDisplayName("PropertiesDictionary.NameUpperCase")]
        public Boolean UpperCase
        {
            // Like the other settings, UpperCase lives on the data source, not on this object.
            get { return GetProperty(upperCaseProperty, tableDataSource); }
            set { SetProperty(upperCaseProperty, tableDataSource, value); }
        }

        /// <summary>
        /// The two-dimensional upper case property.
        /// </summary>
        private static readonly DesignerProperty<TableDataSource, Boolean> upperCaseProperty;

        #endregion

        #region Overrides

        /// <summary>
        /// Rebinds the properties to the shape's data source when one is passed in.
        /// </summary>
        public override void SetupShapeBindings(object target)
        {
            // Only a TableDataSource target replaces the reference; any other target leaves the
            // current source in place. This method itself only swaps the reference and copies no
            // values from the old source to the new one. The base call runs in both cases.
            if (target is TableDataSource)
                tableDataSource = target as TableDataSource;
            base.SetupShapeBindings(target);
        }

        public override void Encode(BinaryWriter writer)
        {
            // Base data is written first, and Decode reads the base first, so both sides stay
            // aligned on the stream.
            base.Encode(writer);
            // Nine values follow the base data in a fixed order: five column strings, the
            // delimiter as Int32, the user delimiter string, then the two booleans. Decode reads
            // them in exactly this order. Inserting, removing or reordering a write here without
            // the same change in Decode shifts every later read.
            writer.WriteCustomString(TableColumn1);
            writer.WriteCustomString(TableColumn2);
            writer.WriteCustomString(TableColumn3);
            writer.WriteCustomString(TableColumn4);
            writer.WriteCustomString(TableColumn5);
            // The enum is written as its underlying Int32 so it occupies a fixed four bytes in the
            // stream.
            writer.Write((Int32)Delimiter);
            writer.WriteCustomString(UserDelimiter);
            // BinaryWriter writes a Boolean as a single byte, and Decode reads it back with
            // ReadBoolean.
            writer.Write(ForceDelimiter);
            writer.Write(UpperCase);
        }

        /// <summary>
        /// Fills the properties argument rather than this instance, so one object can decode data
        /// into another.
        /// </summary>
        public override void Decode(BinaryReader reader, ShapeBasicProperties properties)
        {
            base.Decode(reader, properties);
            var result = properties as TableBarcodeProperties;
            // If the target is not a TableBarcodeProperties, only the base data is consumed. The
            // reader is then left positioned just after the base data.
            if (result==null) return;
            result.TableColumn1 = reader.ReadCustomString();
            result.TableColumn2 = reader.ReadCustomString();
            result.TableColumn3 = reader.ReadCustomString();
            result.TableColumn4 = reader.ReadCustomString();
            result.TableColumn5 = reader.ReadCustomString();
            // The Int32 is cast straight back to Delimiter, mirroring the cast in Encode.
            result.Delimiter = (Delimiter)reader.ReadInt32();
            result.UserDelimiter = reader.ReadCustomString();
            result.ForceDelimiter = reader.ReadBoolean();
            result.UpperCase = reader.ReadBoolean();
        }

        /// <summary>
        /// Copies legacy table-barcode settings onto properties after the base class has copied the
        /// common ones.
        /// </summary>
        public override void SetPropertiesFromLegacy(GrObject obj, ShapeBasicProperties properties)
        {
            base.SetPropertiesFromLegacy(obj, properties);
            TableBarcodeProperties result = properties as TableBarcodeProperties;
            // Two guards apply: the target must be a TableBarcodeProperties and the source a
            // TableBarcode. If either fails, only the base settings are applied.
            if (result == null) return;
            TableBarcode table = obj as TableBarcode;
            if (table == null) return;
            // Legacy columns are numeric indices numbered from Column0, and they map one place up
            // to TableColumn1 through TableColumn5. An index of -1 yields String.Empty, leaving
            // that column unset. Any other index is converted to a column name with
            // Base26.ToBase26.
            result.TableColumn1 = table.Column0 == -1 ? String.Empty : Base26.ToBase26(table.Column0);
            result.TableColumn2 = table.Column1 == -1 ? String.Empty : Base26.ToBase26(table.Column1);
            result.TableColumn3 = table.Column2 == -1 ? String.Empty : Base26.ToBase26(table.Column2);
            result.TableColumn4 = table.Column3 == -1 ? String.Empty : Base26.ToBase26(table.Column3);
            result.TableColumn5 = table.Column4 == -1 ? String.Empty : Base26.ToBase26(table.Column4);
            // The legacy delimiter value is cast directly to Delimiter, so it relies on the legacy
            // numbering matching the enum's numbering.
            result.Delimiter = (Delimiter)table.Delimiter;
            result.UserDelimiter = table.UserDelimiter;
            result.ForceDelimiter = table.ForceDelimiter;
            // The legacy flag MakeUpperCase corresponds to UpperCase here.
            result.UpperCase = table.MakeUpperCase;
        }

        #endregion
    }
}
