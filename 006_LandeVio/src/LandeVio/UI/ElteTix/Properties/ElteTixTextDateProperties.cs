/*
 * Extends the text-constant properties with date settings: a user format and day, month and year
 * offsets, each backed by a DateDataSource. The four properties act on whichever DateDataSource is
 * current, which is the one created with the object until SetupShapeBindings receives a
 * DateDataSource target and replaces it. Encode writes the base fields and Text first, then the
 * format and the three offsets, and Decode reads them back in that order, so the two methods must
 * change together.
 */
using System;
using System.IO;
using LandeVio.UI.DataSource;
using LandeVio.UI.Designer.Properties.Attributes;
using LandeVio.UI.Interception;

namespace LandeVio.UI.ElteTix.Properties
{
    [NotifyPropertyChanged]
    public sealed class ElteTixTextDateProperties : ElteTixTextConstantProperties
    {
        #region Properties Defaults

        /// <summary>
        /// The initializer gives the properties a source before any binding happens. Replacing it
        /// in SetupShapeBindings does not copy values that were set on the old instance.
        /// </summary>
        private DateDataSource _dateDataSource = new DateDataSource();

        #endregion

        #region Properties

        private static readonly DesignerProperty<DateDataSource, String> UserDateFormatProperty = new DesignerProperty<DateDataSource, String>("UserDateFormat",
            dateDataSource => dateDataSource.UserFormat, (dateDataSource, s) => dateDataSource.UserFormat = s);

        [LocalizedCategory("PropertiesDictionary.CategoryDataSourceDate")]
        [LocalizedDisplayName("PropertiesDictionary.NameUserDateFormat")]
        [LocalizedDescription("PropertiesDictionary.DescUserDateFormat")]
        public string UserDateFormat
        {
            get { return GetProperty(UserDateFormatProperty, _dateDataSource); }
            set { SetProperty(UserDateFormatProperty, _dateDataSource, value); }
        }

        /// <summary>
        /// Unlike TextProperty in the base class, these descriptors are built without a default
        /// value argument.
        /// </summary>
        private static readonly DesignerProperty<DateDataSource, Int32> DayOffsetProperty = new DesignerProperty<DateDataSource, Int32>("DayOffset",
        dateDataSource => dateDataSource.DayOffset, (dateDataSource, s) => dateDataSource.DayOffset = s);

        [LocalizedCategory("PropertiesDictionary.CategoryDataSourceDate")]
        [LocalizedDisplayName("PropertiesDictionary.NameDayOffset")]
        [LocalizedDescription("PropertiesDictionary.DescDayOffset")]
        public int DayOffset
        {
            get { return GetProperty(DayOffsetProperty, _dateDataSource); }
            set { SetProperty(DayOffsetProperty, _dateDataSource, value); }
        }

        private static readonly DesignerProperty<DateDataSource, Int32> MonthOffsetProperty = new DesignerProperty<DateDataSource, Int32>("MonthOffset",
        dateDataSource => dateDataSource.MonthOffset, (dateDataSource, s) => dateDataSource.MonthOffset = s);

        [LocalizedCategory("PropertiesDictionary.CategoryDataSourceDate")]
        [LocalizedDisplayName("PropertiesDictionary.NameMonthOffset")]
        [LocalizedDescription("PropertiesDictionary.DescMonthOffset")]
        public int MonthOffset
        {
            get { return GetProperty(MonthOffsetProperty, _dateDataSource); }
            set { SetProperty(MonthOffsetProperty, _dateDataSource, value); }
        }

        private static readonly DesignerProperty<DateDataSource, Int32> YearOffsetProperty = new DesignerProperty<DateDataSource, Int32>("YearOffset",
        dateDataSource => dateDataSource.YearOffset, (dateDataSource, s) => dateDataSource.YearOffset = s);

        [LocalizedCategory("PropertiesDictionary.CategoryDataSourceDate")]
        [LocalizedDisplayName("PropertiesDictionary.NameYearOffset")]
        [LocalizedDescription("PropertiesDictionary.DescYearOffset")]
        public int YearOffset
        {
            get { return GetProperty(YearOffsetProperty, _dateDataSource); }
            set { SetProperty(YearOffsetProperty, _dateDataSource, value); }
        }
        #endregion

        public override void SetupShapeBindings(object target)
        {
            // Each level of the override chain keeps only the target type it handles. A TextBox
            // target goes on to the base and leaves _dateDataSource unchanged.
            if (target is DateDataSource)
                _dateDataSource = target as DateDataSource;

            base.SetupShapeBindings(target);
        }

        public override void Encode(BinaryWriter writer)
        {
            base.Encode(writer);
            writer.Write(UserDateFormat);
            // After the base data the stream holds a length-prefixed format string, then three
            // Int32 values of four bytes each, 12 bytes in all for the offsets.
            writer.Write(DayOffset);
            writer.Write(MonthOffset);
            writer.Write(YearOffset);
        }

        public override void Decode(BinaryReader reader, ElteTixBaseProperties properties)
        {
            // The base call has already read Text into dateProperties, because that object is also
            // an ElteTixTextConstantProperties.
            base.Decode(reader, properties);

            ElteTixTextDateProperties dateProperties = properties as ElteTixTextDateProperties;

            // When the target is not a date properties object, the four date fields are left
            // unread in the stream.
            if (dateProperties == null) return;

            dateProperties.UserDateFormat = reader.ReadString();
            // Reads must follow the order of the writes in Encode: day, then month, then year.
            dateProperties.DayOffset = reader.ReadInt32();
            dateProperties.MonthOffset = reader.ReadInt32();
            dateProperties.YearOffset = reader.ReadInt32();
        }
    }
}
