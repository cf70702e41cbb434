/*
 * Exposes the date settings of a barcode, a user format string plus day, month and year offsets,
 * as designer properties whose values live on a DateDataSource held by the instance. Each getter
 * and setter goes through the base GetProperty/SetProperty with a static descriptor that names the
 * property and supplies lambdas to read or write it on the data source. SetupShapeBindings can
 * replace that data source, and the properties then act on the new object. Encode and Decode add
 * the format string and three Int32 offsets after the base layout, in the same order. Legacy
 * import turns a DateBarcode's numeric format codes into a format string built from designer
 * constants.
 */
using System.ComponentModel;
using System.IO;
using LandeVio.Import.LegacyObjects;
using LandeVio.UI.DataSource;
using LandeVio.UI.Designer.Properties.Attributes;

namespace LandeVio.UI.Designer.Properties
{
    [UI.Interception.NotifyPropertyChanged]
    public sealed class BarcodeDateProperties : BarcodeConstantProperties
    {
        /// <summary>
        /// Starts as a fresh instance so the properties work before any binding; SetupShapeBindings
        /// may replace it.
        /// </summary>
        private DateDataSource _dateDataSource = new DateDataSource();

        /// <summary>
        /// Each descriptor pairs the property name with a getter and setter on DateDataSource; the
        /// base GetProperty/SetProperty calls below take it together with the current
        /// _dateDataSource.
        /// </summary>
        private static readonly UI.Interception.DesignerProperty<DateDataSource, string> UserDateFormatProperty = new UI.Interception.DesignerProperty<DateDataSource, string>("UserDateFormat", s => s.UserFormat, (u, s) => u.UserFormat = s);
        private static readonly UI.Interception.DesignerProperty<DateDataSource, int> DayOffsetProperty = new UI.Interception.DesignerProperty<DateDataSource, int>("DayOffset", s => s.DayOffset, (u, s) => u.DayOffset = s);
        private static readonly UI.Interception.DesignerProperty<DateDataSource, int> MonthOffsetProperty = new UI.Interception.DesignerProperty<DateDataSource, int>("MonthOffset", s => s.MonthOffset, (u, s) => u.MonthOffset = s);
        private static readonly UI.Interception.DesignerProperty<DateDataSource, int> YearOffsetProperty = new UI.Interception.DesignerProperty<DateDataSource, int>("YearOffset", s => s.YearOffset, (u, s) => u.YearOffset = s);

        [LocalizedDescription("PropertiesDictionary.DescUserDateFormat")]
        [LocalizedDisplayName("PropertiesDictionary.NameUserDateFormat")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSourceDate")]
        public string UserDateFormat
        {
            get { return GetProperty(UserDateFormatProperty, _dateDataSource); }
            set { SetProperty(UserDateFormatProperty, _dateDataSource, value); }
        }

        [LocalizedCategory("PropertiesDictionary.CategoryDataSourceDate")]
        [LocalizedDescription("PropertiesDictionary.DescDayOffset")]
        [LocalizedDisplayName("PropertiesDictionary.NameDayOffset")]
        public int DayOffset
        {
            get { return GetProperty(DayOffsetProperty, _dateDataSource); }
            set { SetProperty(DayOffsetProperty, _dateDataSource, value); }
        }

        [LocalizedDisplayName("PropertiesDictionary.NameMonthOffset")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSourceDate")]
        [LocalizedDescription("PropertiesDictionary.DescMonthOffset")]
        public int MonthOffset
        {
            get { return GetProperty(MonthOffsetProperty, _dateDataSource); }
            set { SetProperty(MonthOffsetProperty, _dateDataSource, value); }
        }

        [LocalizedDisplayName("PropertiesDictionary.NameYearOffset")]
        [LocalizedDescription("PropertiesDictionary.DescYearOffset")]
        [LocalizedCategory("PropertiesDictionary.CategoryDataSourceDate")]
        public int YearOffset
        {
            get { return GetProperty(YearOffsetProperty, _dateDataSource); }
            set { SetProperty(YearOffsetProperty, _dateDataSource, value); }
        }

        public override void SetupShapeBindings(object target)
        {
            // Only a DateDataSource target replaces the current source; any other target leaves it
            // unchanged, and base binding still runs in both cases.
            if (target is DateDataSource)
                _dateDataSource = target as DateDataSource;

            base.SetupShapeBindings(target);
        }

        public override void Encode(BinaryWriter writer)
        {
            // Base fields come first, and Decode reads them back in the same order, so any change
            // here must be matched there.
            base.Encode(writer);

            //Write proprietary ones
            writer.Write(UserDateFormat);

            // Three 32-bit integers follow the string; Decode reads them with ReadInt32 in day,
            // month, year order.
            writer.Write(DayOffset);
            writer.Write(MonthOffset);
            writer.Write(YearOffset);
        }

    	public override void Decode(BinaryReader reader, ShapeBasicProperties properties)
        {
            // Values are written into the passed properties object, not this one. If that object
            // is not BarcodeDateProperties, the method returns after the base data and the date
            // fields stay unread in the stream.
            base.Decode(reader, properties);

            //Set read settings
            var barprops = properties as BarcodeDateProperties;
            if (barprops == null)
                return;

            // ReadString reads the length-prefixed string that BinaryWriter.Write(string) produced
            // in Encode.
            barprops.UserDateFormat = reader.ReadString();

            barprops.DayOffset = reader.ReadInt32();
            barprops.MonthOffset = reader.ReadInt32();
            barprops.YearOffset = reader.ReadInt32();
        }

        public override void SetPropertiesFromLegacy(GrObject obj, ShapeBasicProperties properties)
        {
            base.SetPropertiesFromLegacy(obj, properties);

            // For any legacy object other than a DateBarcode, only the base mapping applies.
            var dateBarcode = obj as DateBarcode;
            if (dateBarcode == null)
                return ;

            var bcProps = properties as BarcodeDateProperties;
            if (bcProps == null)
                return;
            // Format 0 gives day/month, 1 gives month/day, and 2 gives a full date picked by
            // UserFormat; for example, UserFormat 2 yields year/month/day. Other BaseFormat
            // values, or UserFormat outside 0 to 2, leave UserDateFormat as it was.
            switch (dateBarcode.BaseFormat)
            {
                case 0:
                    bcProps.UserDateFormat = string.Format("{0}/{1}", DesignerValueConstants.FormatUserDayString, DesignerValueConstants.FormatUserMonthString);
                    break;
                case 1:
                    bcProps.UserDateFormat = string.Format("{0}/{1}", DesignerValueConstants.FormatUserMonthString, DesignerValueConstants.FormatUserDayString);
                    break;
                case 2:
                    if (dateBarcode.UserFormat == 0)
                        bcProps.UserDateFormat = string.Format("{0}/{1}/{2}", DesignerValueConstants.FormatUserDayString, DesignerValueConstants.FormatUserMonthString, DesignerValueConstants.FormatUserYearString);
                    if (dateBarcode.UserFormat == 1)
                        bcProps.UserDateFormat = string.Format("{0}/{1}/{2}", DesignerValueConstants.FormatUserMonthString, DesignerValueConstants.FormatUserDayString, DesignerValueConstants.FormatUserYearString);
                    if (dateBarcode.UserFormat == 2)
                        bcProps.UserDateFormat = string.Format("{0}/{1}/{2}", DesignerValueConstants.FormatUserYearString, DesignerValueConstants.FormatUserMonthString, DesignerValueConstants.FormatUserDayString);
                    break;
            }

            // The offsets are copied whichever format branch ran, including when none matched.
            bcProps.DayOffset = dateBarcode.DayOffset;
            bcProps.MonthOffset = dateBarcode.MonthOffset;
            bcProps.YearOffset = dateBarcode.YearOffset;
        }

    }
}
