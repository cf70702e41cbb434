/*
 * Exposes a table data source's settings to the designer: five column strings, a delimiter choice,
 * a user delimiter string and a force-delimiter flag. Each setting is backed by a static
 * DesignerProperty descriptor that holds a name, a default value, a getter and a setter on a
 * TableDataSource. The public properties pass that descriptor and the currently bound
 * tableDataSource to the inherited GetProperty and SetProperty. SetupShapeBindings rebinds to a
 * shape's own source. Encode and Decode persist the eight values after the base fields, in one
 * fixed order.
 */
namespace LandeVio.UI.Designer.Properties
{
    using System.IO;

    using LandeVio.UI.Core.Extensions;
    using LandeVio.UI.Designer.Properties.Attributes;
    using LandeVio.UI.DataSource;
    using LandeVio.UI.Interception;
    using LandeVio.UI.Table;

    [NotifyPropertyChanged]
    public sealed class RfidTableProperties : RfidConstantProperties
    {
        /// <summary>
        /// Shared by every instance, so each new object starts bound to a TableDataSource built on
        /// this provider until SetupShapeBindings replaces it.
        /// </summary>
        private static readonly ITableDataProvider defaultProvider;
        private static readonly DesignerProperty<TableDataSource, string> tableColumn1Property;
        private static readonly DesignerProperty<TableDataSource, string> tableColumn2Property;
        private static readonly DesignerProperty<TableDataSource, string> tableColumn3Property;
        private static readonly DesignerProperty<TableDataSource, string> tableColumn4Property;
        private static readonly DesignerProperty<TableDataSource, string> tableColumn5Property;
        private static readonly DesignerProperty<TableDataSource, Delimiter> delimiterProperty;
        private static readonly DesignerProperty<TableDataSource, string> userDelimiterProperty;
        private static readonly DesignerProperty<TableDataSource, bool> forceDelimiterProperty;

        /// <summary>
        /// This initializer can rely on defaultProvider being set, because the static constructor
        /// runs before any instance of the class is created.
        /// </summary>
        private TableDataSource tableDataSource = new TableDataSource(defaultProvider);

        /// <summary>
        /// Builds each descriptor once for the whole type. Each one pairs a property name and
        /// default with lambdas that read and write the matching member of whichever
        /// TableDataSource is passed in later.
        /// </summary>
        static RfidTableProperties()
        {
            defaultProvider = new NullTableDataProvider();

            tableColumn1Property = new DesignerProperty<TableDataSource, string>(
                "TableColumn1",
                string.Empty,
                a => a.TableColumn1,
                (a, b) => { a.TableColumn1 = b; });

            tableColumn2Property = new DesignerProperty<TableDataSource, string>(
                "TableColumn2",
                string.Empty,
                a => a.TableColumn2,
                (a, b) => { a.TableColumn2 = b; });

            tableColumn3Property = new DesignerProperty<TableDataSource, string>(
                "TableColumn3",
                string.Empty,
                a => a.TableColumn3,
                (a, b) => { a.TableColumn3 = b; });

            tableColumn4Property = new DesignerProperty<TableDataSource, string>(
                "TableColumn4",
                string.Empty,
                a => a.TableColumn4,
                (a, b) => { a.TableColumn4 = b; });

            tableColumn5Property = new DesignerProperty<TableDataSource, string>(
                "TableColumn5",
                string.Empty,
                a => a.TableColumn5,
                (a, b) => { a.TableColumn5 = b; });

            // The default here is Delimiter.Comma. The other descriptors default to an empty
            // string or false.
            delimiterProperty = new DesignerProperty<TableDataSource, Delimiter>(
                "Delimiter",
                Delimiter.Comma,
                a => a.Delimiter,
                (a, b) => a.Delimiter = b);

            // The descriptor name string is used as it stands, while the lambdas read and write
            // UserDelimiter.
            userDelimiterProperty = new DesignerProperty<TableDataSource, string>(
                "UserColumn1",
                string.Empty,
                a => a.UserDelimiter,
                (a, b) => a.UserDelimiter = b);

            forceDelimiterProperty = new DesignerProperty<TableDataSource, bool>(
                "ForceDelimiter",
                false,
                a => a.ForceDelimiter,
                (a, b) => a.ForceDelimiter = b);
        }

        [LocalizedDisplayName("PropertiesDictionary.NameTableColumn1")]
        [LocalizedDescription("PropertiesDictionary.DescTableColumn1")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        public string TableColumn1
        {
            // Getting and setting always go through the instance currently in tableDataSource.
            // After SetupShapeBindings, these values therefore come from the shape's own source
            // rather than the default one.
            get { return GetProperty(tableColumn1Property, tableDataSource); }
            set { SetProperty(tableColumn1Property, tableDataSource, value); }
        }

        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        [LocalizedDescription("PropertiesDictionary.DescTableColumn2")]
        [LocalizedDisplayName("PropertiesDictionary.NameTableColumn2")]
        public string TableColumn2
        {
            get { return GetProperty(tableColumn2Property, tableDataSource); }
            set { SetProperty(tableColumn2Property, tableDataSource, value); }
        }

        [LocalizedDescription("PropertiesDictionary.DescTableColumn3")]
        [LocalizedDisplayName("PropertiesDictionary.NameTableColumn3")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        public string TableColumn3
        {
            get { return GetProperty(tableColumn3Property, tableDataSource); }
            set { SetProperty(tableColumn3Property, tableDataSource, value); }
        }

        [LocalizedDisplayName("PropertiesDictionary.NameTableColumn4")]
        [LocalizedDescription("PropertiesDictionary.DescTableColumn4")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        public string TableColumn4
        {
            get { return GetProperty(tableColumn4Property, tableDataSource); }
            set { SetProperty(tableColumn4Property, tableDataSource, value); }
        }

        [LocalizedDisplayName("PropertiesDictionary.NameTableColumn5")]
        [LocalizedDescription("PropertiesDictionary.DescTableColumn5")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        public string TableColumn5
        {
            get { return GetProperty(tableColumn5Property, tableDataSource); }
            set { SetProperty(tableColumn5Property, tableDataSource, value); }
        }

        [LocalizedDescription("PropertiesDictionary.DescDelimiter")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        [LocalizedDisplayName("PropertiesDictionary.NameDelimiter")]
        public Delimiter Delimiter
        {
            get { return GetProperty(delimiterProperty, tableDataSource); }
            set { SetProperty(delimiterProperty, tableDataSource, value); }
        }

        [LocalizedDisplayName("PropertiesDictionary.NameUserDelimiter")]
        [LocalizedDescription("PropertiesDictionary.DescUserDelimiter")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        public string UserDelimiter
        {
            get { return GetProperty(userDelimiterProperty, tableDataSource); }
            set { SetProperty(userDelimiterProperty, tableDataSource, value); }
        }

        [LocalizedDisplayName("PropertiesDictionary.NameForceDelimiter")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        [LocalizedDescription("PropertiesDictionary.DescForceDelimiter")]
        public bool ForceDelimiter
        {
            get { return GetProperty(forceDelimiterProperty, tableDataSource); }
            set { SetProperty(forceDelimiterProperty, tableDataSource, value); }
        }

        /// <summary>
        /// Rebinds this object to the shape's data source so later property reads and writes act on
        /// that shape.
        /// </summary>
        public override void SetupShapeBindings(object target)
        {
            var table = target as TableDataSource;

            // A target that is not a TableDataSource, including null, leaves the previous source
            // bound. The base call still runs in either case.
            if (table != null)
            {
                tableDataSource = table;
            }

            base.SetupShapeBindings(target);
        }

        /// <summary>
        /// Base fields are written first, then the table fields in exactly the order Decode reads
        /// them. Reordering either method, or adding a field to only one of them, shifts every
        /// later read.
        /// </summary>
        public override void Encode(BinaryWriter writer)
        {
            base.Encode(writer);

            writer.WriteCustomString(TableColumn1);
            writer.WriteCustomString(TableColumn2);
            writer.WriteCustomString(TableColumn3);
            writer.WriteCustomString(TableColumn4);
            writer.WriteCustomString(TableColumn5);
            // The enum is stored as its Int32 value, and Decode casts it straight back. For
            // example, Delimiter.Comma round-trips as whatever integer that member has.
            writer.Write((int)Delimiter);
            writer.WriteCustomString(UserDelimiter);
            // BinaryWriter writes a bool as a single byte, which ReadBoolean consumes.
            writer.Write(ForceDelimiter);
        }

        /// <summary>
        /// Values are read into the properties argument, not into this instance. The setters on
        /// that object store them in its own bound TableDataSource.
        /// </summary>
        public override void Decode(BinaryReader reader, ShapeBasicProperties properties)
        {
            base.Decode(reader, properties);

            var row = properties as RfidTableProperties;
            // When the target is not an RfidTableProperties, only the base fields are read. The
            // table fields that follow in the stream are not consumed here.
            if (row == null)
            {
                return;
            }

            row.TableColumn1 = reader.ReadCustomString();
            row.TableColumn2 = reader.ReadCustomString();
            row.TableColumn3 = reader.ReadCustomString();
            row.TableColumn4 = reader.ReadCustomString();
            row.TableColumn5 = reader.ReadCustomString();
            // The integer read is cast to Delimiter without a range check, mirroring the (int)
            // cast in Encode.
            row.Delimiter = (Delimiter)reader.ReadInt32();
            row.UserDelimiter = reader.ReadCustomString();
            row.ForceDelimiter = reader.ReadBoolean();
        }
    }
}
