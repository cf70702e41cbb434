/*
 * Exposes an incremental data source's value, leading-zero flag and digit count as
 * designer-editable properties, and serializes them after the base text properties. Each property
 * reads and writes through a static DesignerProperty getter/setter pair applied to the current
 * data source. That source starts as a private instance and is replaced by the shape's own source
 * when SetupShapeBindings receives one. Encode and Decode must keep the same field order: base
 * fields, then Value, UseLeadingZeros, NumDigits.
 */
using System.IO;

using LandeVio.UI.DataSource;
using LandeVio.UI.Designer.Properties.Attributes;
using LandeVio.UI.Interception;


namespace LandeVio.UI.ElteTix.Properties
{
    [NotifyPropertyChanged]
    public sealed class ElteTixTextIncrementalProperties : ElteTixTextConstantProperties
    {
        /// <summary>
        /// Static descriptors pairing a property name with a getter and setter; one instance serves
        /// every object because the data source is passed in on each call.
        /// </summary>
        private static readonly DesignerProperty<IncrementalDataSource, int>  PropValue         = new DesignerProperty<IncrementalDataSource, int >("Value",
            i => i.Value, (i, value) => i.Value = value);
        private static readonly DesignerProperty<IncrementalDataSource, bool> PropLeadingZeros = new DesignerProperty<IncrementalDataSource, bool>("UseLeadingZeros",
            i => i.UseLeadingZeros, (i, value) => i.UseLeadingZeros = value);
        private static readonly DesignerProperty<IncrementalDataSource, int> PropNumDigits = new DesignerProperty<IncrementalDataSource, int>("NumDigits",
            i => i.NumDigits, (i, value) => i.NumDigits = value);
        /// <summary>
        /// Default source used until SetupShapeBindings binds one, so the accessors have an object
        /// to work on before binding.
        /// </summary>
        private IncrementalDataSource _dataSource = new IncrementalDataSource();

        [LocalizedDescription("PropertiesDictionary.DescValue")]
        [LocalizedDisplayName("PropertiesDictionary.NameValue")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSourceIncremental")]
        public int Value
        {
            get { return GetProperty(PropValue, _dataSource); }
            set { SetProperty(PropValue, _dataSource, value); }
        }

        [LocalizedDescription("PropertiesDictionary.DescUseLeadingZeros")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSourceIncremental")]
        [LocalizedDisplayName("PropertiesDictionary.NameUseLeadingZeros")]
        public bool UseLeadingZeros
        {
            get { return GetProperty(PropLeadingZeros, _dataSource); }
            set { SetProperty(PropLeadingZeros, _dataSource, value); }
        }

        [LocalizedDescription("PropertiesDictionary.DescNumDigits")]
        [LocalizedDisplayName("PropertiesDictionary.NameNumDigits")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSourceIncremental")]
        public int NumDigits
        {
            get { return GetProperty(PropNumDigits, _dataSource); }
            set { SetProperty(PropNumDigits, _dataSource, value); }
        }

        public override void SetupShapeBindings(object target)
        {
            // A target of any other type keeps the current source, and the base binding still
            // runs.
            if (target is IncrementalDataSource)
                _dataSource = target as IncrementalDataSource;

            base.SetupShapeBindings(target);
        }

        public override void Encode(BinaryWriter writer)
        {
            base.Encode(writer);

            // Written as Int32, one-byte Boolean, Int32, so 9 bytes follow the base fields.
            writer.Write(Value);
            writer.Write(UseLeadingZeros);
            writer.Write(NumDigits);
        }

        public override void Decode(BinaryReader reader, ElteTixBaseProperties properties)
        {
            base.Decode(reader, properties);

            // Decode fills the passed object rather than this one; if it is not this type, only
            // the base fields are read and the three values stay in the stream.
            var self = properties as ElteTixTextIncrementalProperties;
            if (self == null)
                return;

            self.Value = reader.ReadInt32();
            self.UseLeadingZeros = reader.ReadBoolean();
            self.NumDigits = reader.ReadInt32();
        }
    }
}
