/*
 * Exposes a text element's table data-source settings (five table-column strings, a Delimiter
 * value, a user delimiter string and a force flag) as designer properties, and serializes them
 * after the base text properties. Each public property reads and writes through a static
 * DesignerProperty descriptor applied to the instance's current TableDataSource. That source
 * starts as one built on a shared NullTableDataProvider until SetupShapeBindings hands in a
 * TableDataSource to use instead. Encode writes the base fields first and then these eight values
 * in a fixed order. Decode reads that same order into the properties object it is given, so the
 * two methods must change together.
 */
using System.IO;
using LandeVio.UI.Core.Extensions;
using LandeVio.UI.Designer.Properties.Attributes;
using LandeVio.UI.Interception;
using LandeVio.UI.Table;
using LandeVio.UI.DataSource;

namespace LandeVio.UI.ElteTix.Properties
{
    [NotifyPropertyChanged]
    public sealed class ElteTixTextTableProperties : ElteTixTextConstantProperties
    {
        /// <summary>
        /// One provider instance is shared by every object of this class and only seeds the default
        /// TableDataSource that each instance creates below.
        /// </summary>
        private static readonly ITableDataProvider tableDataProvider = new NullTableDataProvider();

        /// <summary>
        /// Each descriptor pairs a property name and its default, here an empty string, with a
        /// getter and setter on TableDataSource; the descriptors for columns 2 to 5 follow the same
        /// shape.
        /// </summary>
        private static readonly DesignerProperty<TableDataSource, string> tableColumn1 = new DesignerProperty<TableDataSource, string>("TableColumn1", string.Empty, o => o.TableColumn1, (o, v) => o.TableColumn1 = v);

        private static readonly DesignerProperty<TableDataSource, string> tableColumn2 = new DesignerProperty<TableDataSource, string>("TableColumn2", string.Empty, o => o.TableColumn2, (o, v) => o.TableColumn2 = v);

        private static readonly DesignerProperty<TableDataSource, string> tableColumn3 = new DesignerProperty<TableDataSource, string>("TableColumn3", string.Empty, o => o.TableColumn3, (o, v) => o.TableColumn3 = v);

        private static readonly DesignerProperty<TableDataSource, string> tableColumn4 = new DesignerProperty<TableDataSource, string>("TableColumn4", string.Empty, o => o.TableColumn4, (o, v) => o.TableColumn4 = v);

        private static readonly DesignerProperty<TableDataSource, string> tableColumn5 = new DesignerProperty<TableDataSource, string>("TableColumn5", string.Empty, o => o.TableColumn5, (o, v) => o.TableColumn5 = v);

        /// <summary>
        /// The default is Delimiter.None, while UserDelimiter and ForceDelimiter below default to
        /// an empty string and false.
        /// </summary>
        private static readonly DesignerProperty<TableDataSource, Delimiter> delimiter = new DesignerProperty<TableDataSource, Delimiter>("Delimiter", Delimiter.None, o => o.Delimiter, (o, v) => o.Delimiter = v);

        private static readonly DesignerProperty<TableDataSource, string> userDelimiter = new DesignerProperty<TableDataSource, string>("UserDelimiter", string.Empty, o => o.UserDelimiter, (o, v) => o.UserDelimiter = v);

        private static readonly DesignerProperty<TableDataSource, bool> forceDelimiter = new DesignerProperty<TableDataSource, bool>("ForceDelimiter", false, o => o.ForceDelimiter, (o, v) => o.ForceDelimiter = v);

        /// <summary>
        /// Not readonly because SetupShapeBindings may replace it; after that, every property
        /// accessor works on the new object rather than this default one.
        /// </summary>
        private TableDataSource tableDataSource = new TableDataSource(tableDataProvider);

        [LocalizedDisplayName("PropertiesDictionary.NameTableColumn1")]
        [LocalizedDescription("PropertiesDictionary.DescTableColumn1")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        public string TableColumn1
        {
            get
            {
                // This pattern repeats for every property in the class: the getter passes the
                // descriptor and the current tableDataSource to GetProperty, and the setter passes
                // them with the new value to SetProperty, so no property value is held in a field
                // of this class.
                return this.GetProperty(tableColumn1, this.tableDataSource);
            }
            set
            {
                this.SetProperty(tableColumn1, this.tableDataSource, value);
            }
        }

        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        [LocalizedDisplayName("PropertiesDictionary.NameTableColumn2")]
        [LocalizedDescription("PropertiesDictionary.DescTableColumn2")]
        public string TableColumn2
        {
            get
            {
                return this.GetProperty(tableColumn2, this.tableDataSource);
            }
            set
            {
                this.SetProperty(tableColumn2, this.tableDataSource, value);
            }
        }

        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        [LocalizedDescription("PropertiesDictionary.DescTableColumn3")]
        [LocalizedDisplayName("PropertiesDictionary.NameTableColumn3")]
        public string TableColumn3
        {
            get
            {
                return this.GetProperty(tableColumn3, this.tableDataSource);
            }
            set
            {
                this.SetProperty(tableColumn3, this.tableDataSource, value);
            }
        }

        [LocalizedDescription("PropertiesDictionary.DescTableColumn4")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        [LocalizedDisplayName("PropertiesDictionary.NameTableColumn4")]
        public string TableColumn4
        {
            get
            {
                return this.GetProperty(tableColumn4, this.tableDataSource);
            }
            set
            {
                this.SetProperty(tableColumn4, this.tableDataSource, value);
            }
        }

        [LocalizedDescription("PropertiesDictionary.DescTableColumn5")]
        [LocalizedDisplayName("PropertiesDictionary.NameTableColumn5")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        public string TableColumn5
        {
            get
            {
                return this.GetProperty(tableColumn5, this.tableDataSource);
            }
            set
            {
                this.SetProperty(tableColumn5, this.tableDataSource, value);
            }
        }

        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        [LocalizedDisplayName("PropertiesDictionary.NameDelimiter")]
        [LocalizedDescription("PropertiesDictionary.DescDelimiter")]
        public Delimiter Delimiter
        {
            get
            {
                return this.GetProperty(delimiter, this.tableDataSource);
            }
            set
            {
                this.SetProperty(delimiter, this.tableDataSource, value);
            }
        }

        [LocalizedDisplayName("PropertiesDictionary.NameUserDelimiter")]
        [LocalizedDescription("PropertiesDictionary.DescUserDelimiter")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        public string UserDelimiter
        {
            get
            {
                return this.GetProperty(userDelimiter, this.tableDataSource);
            }
            set
            {
                this.SetProperty(userDelimiter, this.tableDataSource, value);
            }
        }

        [LocalizedCategory("PropertiesDictionary.CategoryDataSource")]
        [LocalizedDisplayName("PropertiesDictionary.NameForceDelimiter")]
        [LocalizedDescription("PropertiesDictionary.DescForceDelimiter")]
        public bool ForceDelimiter
        {
            get
            {
                return this.GetProperty(forceDelimiter, this.tableDataSource);
            }
            set
            {
                this.SetProperty(forceDelimiter, this.tableDataSource, value);
            }
        }

        public override void SetupShapeBindings(object target)
        {
            // Any other target leaves the current data source in place, and the base call below
            // still runs for every target, including a TableDataSource.
            if (target is TableDataSource)
            {
                // The as cast cannot yield null here because the is check above has already
                // matched the type.
                this.tableDataSource = target as TableDataSource;
            }

            base.SetupShapeBindings(target);
        }

        public override void Encode(BinaryWriter writer)
        {
            // The base fields go first because Decode also calls its base first, and it expects
            // this class's data to follow right after them.
            base.Encode(writer);

            // The order is five column strings, then the delimiter, the user delimiter and the
            // force flag; Decode reads exactly this sequence, so any change here must be mirrored
            // there.
            writer.WriteCustomString(TableColumn1);
            writer.WriteCustomString(TableColumn2);
            writer.WriteCustomString(TableColumn3);
            writer.WriteCustomString(TableColumn4);
            writer.WriteCustomString(TableColumn5);

            // The enum is written as a four-byte int, which Decode matches with ReadInt32;
            // ForceDelimiter goes out as one byte through BinaryWriter.Write(bool).
            writer.Write((int)Delimiter);
            writer.WriteCustomString(UserDelimiter);
            writer.Write(ForceDelimiter);
        }

        public override void Decode(BinaryReader reader, ElteTixBaseProperties properties)
        {
            // Decode reads into the properties argument, not into this instance, so this object
            // serves only as the reader of the format.
            base.Decode(reader, properties);

            // The as cast yields null both when the argument is a different properties type and
            // when the argument is null.
            var elteTixTextTableProperties = properties as ElteTixTextTableProperties;
            // When the target is not an ElteTixTextTableProperties, the table fields are left unread
            // in the stream, so anything reading after this call starts at the first table column
            // string.
            if (elteTixTextTableProperties == null)
            {
                return;
            }

            // Each assignment goes through the target's public setter, so the value lands in that
            // target's current tableDataSource via SetProperty.
            elteTixTextTableProperties.TableColumn1 = reader.ReadCustomString();
            elteTixTextTableProperties.TableColumn2 = reader.ReadCustomString();
            elteTixTextTableProperties.TableColumn3 = reader.ReadCustomString();
            elteTixTextTableProperties.TableColumn4 = reader.ReadCustomString();
            elteTixTextTableProperties.TableColumn5 = reader.ReadCustomString();

            // The int is cast back to Delimiter, the reverse of the (int) cast in Encode, and then
            // the user delimiter string and the one-byte bool follow in the order they were
            // written.
            elteTixTextTableProperties.Delimiter = (Delimiter)reader.ReadInt32();
            elteTixTextTableProperties.UserDelimiter = reader.ReadCustomString();
            elteTixTextTableProperties.ForceDelimiter = reader.ReadBoolean();
        }
    }
}
