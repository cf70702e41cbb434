/*
 * Adds date data-source settings to the RFID constant shape's properties: a user format string and
 * day, month and year offsets, all held on a DateDataSource rather than on a visual element. The
 * field starts as a fresh DateDataSource and is replaced when SetupShapeBindings receives one, so
 * the four accessors never pass null. Encode writes the inherited data (rectangle radii, then the
 * text) before the four date values, and Decode reads them back in the same order.
 */
using System.IO;
using LandeVio.UI.DataSource;
using LandeVio.UI.Interception;
using LandeVio.UI.Properties;
using LandeVio.Core;
using LandeVio.UI.Designer.Properties.Attributes;


namespace LandeVio.UI.Designer.Properties
{
    /// <summary>
    /// RFId date shape properties.
    /// </summary>
    [NotifyPropertyChanged]
    public sealed class RfidDateProperties : RfidConstantProperties
    {
        #region Variables

        /// <summary>
        /// Created here so the date properties can be read and set before any binding; a later
        /// DateDataSource target replaces it, and values set on the old instance are not copied
        /// across.
        /// </summary>
        private DateDataSource dateDataSource = new DateDataSource();

        /// <summary>
        /// Each descriptor pairs a property name with lambdas that read and write one
        /// DateDataSource member; all four are static and shared.
        /// </summary>
        private static readonly DesignerProperty<DateDataSource, string> userDateFormatDesignerProperty = 
            new DesignerProperty<DateDataSource, string>("UserDateFormat", dd => dd.UserFormat, (dd, v) => dd.UserFormat = v);

        private static readonly DesignerProperty<DateDataSource, int> dayOffsetDesignerProperty = 
            new DesignerProperty<DateDataSource, int>("DayOffset", dd => dd.DayOffset, (dd, v) => dd.DayOffset = v);

        private static readonly DesignerProperty<DateDataSource, int> monthOffsetDesignerProperty = 
            new DesignerProperty<DateDataSource, int>("MonthOffset", dd => dd.MonthOffset, (dd, v) => dd.MonthOffset = v);

        private static readonly DesignerProperty<DateDataSource, int> yearOffsetDesignerProperty = 
            new DesignerProperty<DateDataSource, int>("YearOffset", dd => dd.YearOffset, (dd, v) => dd.YearOffset = v);

        #endregion Variables

        #region Properties

        /// <summary>
        /// Gets or sets user date format string.
        /// </summary>
        [LocalizedCategory("PropertiesDictionary.CategoryDataSourceDate")]
        [LocalizedDisplayName("PropertiesDictionary.NameUserDateFormat")]
        [LocalizedDescription("PropertiesDictionary.DescUserDateFormat")]
        public string UserDateFormat
        {
            get
            {
                return this.GetProperty(userDateFormatDesignerProperty, dateDataSource);
            }
            set
            {
                SetProperty(userDateFormatDesignerProperty, dateDataSource, value);
            }
        }

        [LocalizedCategory("PropertiesDictionary.CategoryDataSourceDate")]
        [LocalizedDisplayName("PropertiesDictionary.NameDayOffset")]
        [LocalizedDescription("PropertiesDictionary.DescDayOffset")]
        public int DayOffset
        {
            get
            {
                return this.GetProperty(dayOffsetDesignerProperty, dateDataSource);
            }
            set
            {
                this.SetProperty(dayOffsetDesignerProperty, dateDataSource, value);
            }
        }

        [LocalizedCategory("PropertiesDictionary.CategoryDataSourceDate")]
        [LocalizedDisplayName("PropertiesDictionary.NameMonthOffset")]
        [LocalizedDescription("PropertiesDictionary.DescMonthOffset")]
        public int MonthOffset
        {
            get
            {
                return this.GetProperty(monthOffsetDesignerProperty, dateDataSource);
            }
            set
            {
                this.SetProperty(monthOffsetDesignerProperty, dateDataSource, value);
            }
        }

        [LocalizedCategory("PropertiesDictionary.CategoryDataSourceDate")]
        [LocalizedDisplayName("PropertiesDictionary.NameYearOffset")]
        [LocalizedDescription("PropertiesDictionary.DescYearOffset")]
        public int YearOffset
        {
            get
            {
                return this.GetProperty(yearOffsetDesignerProperty, dateDataSource);
            }
            set
            {
                this.SetProperty(yearOffsetDesignerProperty, dateDataSource, value);
            }
        }

        public override void SetupShapeBindings(object target)
        {
            // Only a DateDataSource target replaces the field. The base chain then tests the same
            // target against TextBox and Rectangle, so each bound object reaches the level that
            // matches its type.
            if (target is DateDataSource)
            {
                dateDataSource = target as DateDataSource;
            }
            base.SetupShapeBindings(target);
        }
        #endregion Properties
        #region Methods

        /// <summary>
        /// Encodes the <see cref="RfidDateProperties"/> object into a <see cref="BinaryWriter"/> instance.
        /// </summary>
        /// <param name="writer"><see cref="BinaryWriter"/> stream.</param>
        public override void Encode(BinaryWriter writer)
        {
            // Stream layout after the base data is the format string (length-prefixed by
            // BinaryWriter), then DayOffset, MonthOffset and YearOffset as 32-bit ints. With
            // offsets 1, 0 and -1, that is the string followed by 12 bytes.
            base.Encode(writer);
            // BinaryWriter.Write(string) throws on null, so UserDateFormat must hold a string when
            // encoding.
            writer.Write(UserDateFormat);
            writer.Write(DayOffset);
            writer.Write(MonthOffset);
            writer.Write(YearOffset);
        }

        /// <summary>
        /// Decodes a <see cref="BinaryReader"/>, extracting properties
        /// and changing the values of the internal the <see cref="RfidDateProperties"/>
        /// object.
        /// </summary>
        /// <param name="reader"><see cref="BinaryReader"/> stream.</param>
        /// <param name="properties">Instance of properties to decode</param>
        public override void Decode(BinaryReader reader, ShapeBasicProperties properties)
        {
            // For an RfidDateProperties target, the base call consumes the radii and the text
            // first, which leaves the reader at the format string.
            base.Decode(reader, properties);
            var dateProperties = properties as RfidDateProperties;
            // Any other properties type stops here, leaving the date values unread in the stream.
            if (dateProperties == null) return;
            // Reads must match Encode's order exactly, one string then three Int32 values;
            // swapping any two would assign the wrong offset.
            dateProperties.UserDateFormat = reader.ReadString();
            dateProperties.DayOffset = reader.ReadInt32();
            dateProperties.MonthOffset = reader.ReadInt32();
            dateProperties.YearOffset = reader.ReadInt32();
        }
        #endregion Methods
    }
}
