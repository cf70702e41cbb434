/*
 * Exposes a date text shape's format string and day, month and year offsets as designer
 * properties, stored on a DateDataSource. Static descriptors pair each setting's name with getter
 * and setter lambdas, and the instance properties pass them to GetProperty and SetProperty
 * together with the current data source. SetupShapeBindings can replace that source with a bound
 * one. Encode and Decode store the four values after the base data in a fixed order, and
 * SetPropertiesFromLegacy turns an imported legacy date object's numeric format codes into format
 * strings.
 */
using System;
using System.ComponentModel;
using System.IO;
using LandeVio.Import.LegacyObjects;
using LandeVio.UI.DataSource;
using LandeVio.UI.Designer.Properties.Attributes;
using LandeVio.UI.Interception;

namespace LandeVio.UI.Designer.Properties
{
	[NotifyPropertyChanged]
	public sealed class TextDateProperties : TextConstantProperties
	{
		#region Static Properties

		/// <summary>
		/// All instances share these descriptors, because each one reads or writes its setting on
		/// whichever DateDataSource it is given.
		/// </summary>
		private static readonly DesignerProperty<DateDataSource, String> sUserDateFormat;
		private static readonly DesignerProperty<DateDataSource, int> sDayOffset;
		private static readonly DesignerProperty<DateDataSource, int> sMonthOffset;
		private static readonly DesignerProperty<DateDataSource, int> sYearOffset;

		#endregion

		#region Members

		/// <summary>
		/// A fresh source lets the properties be read and set before any binding takes place.
		/// </summary>
		private DateDataSource mDataSource = new DateDataSource();

		#endregion

		#region Construct / Destruct

		public TextDateProperties()
		{
			// nothing
		}
        
		/// <summary>
		/// Builds the four descriptors once for the type, before any instance property can use
		/// them.
		/// </summary>
		static TextDateProperties()
		{
			const string userDateFormatName = "UserDateFormat";
			Func<DateDataSource, String> userDateFormatGetter = x => x.UserFormat;
			Action<DateDataSource, String> userDateFormatSetter = (x, y) => x.UserFormat = y;
			sUserDateFormat = new DesignerProperty<DateDataSource, String>(userDateFormatName, userDateFormatGetter, userDateFormatSetter);

			const string dayOffsetName = "DayOffset";
			Func<DateDataSource, int> dayOffsetGetter = x => x.DayOffset;
			Action<DateDataSource, int> dayOffsetSetter = (x, y) => x.DayOffset = y;
			sDayOffset = new DesignerProperty<DateDataSource, int>(dayOffsetName, dayOffsetGetter, dayOffsetSetter);

			const string monthOffsetName = "MonthOffset";
			Func<DateDataSource, int> monthOffsetGetter = x => x.MonthOffset;
			Action<DateDataSource, int> monthOffsetSetter = (x, y) => x.MonthOffset = y;
			sMonthOffset = new DesignerProperty<DateDataSource, int>(monthOffsetName, monthOffsetGetter, monthOffsetSetter);
			
			const string yearOffsetName = "YearOffset";
			Func<DateDataSource, int> yearOffsetGetter = x => x.YearOffset;
			Action<DateDataSource, int> yearOffsetSetter = (x, y) => x.YearOffset = y;
			sYearOffset = new DesignerProperty<DateDataSource, int>(yearOffsetName, yearOffsetGetter, yearOffsetSetter);
		}

		#endregion

		#region Public Properties

		[LocalizedDisplayName("PropertiesDictionary.NameUserDateFormat")]
		[LocalizedDescription("PropertiesDictionary.DescUserDateFormat")]
		[LocalizedCategory("PropertiesDictionary.CategoryDataSourceDate")]
		public String UserDateFormat
		{
			// Goes through the shared descriptor to the currently held source, so after a
			// rebinding this reads the bound source's value.
			get { return GetProperty(sUserDateFormat, mDataSource); }
			set { SetProperty(sUserDateFormat, mDataSource, value); }
		}

		[LocalizedDisplayName("PropertiesDictionary.NameDayOffset")]
		[LocalizedDescription("PropertiesDictionary.DescDayOffset")]
		[LocalizedCategory("PropertiesDictionary.CategoryDataSourceDate")]
		public int DayOffset
		{
			get { return GetProperty(sDayOffset, mDataSource); }
			set { SetProperty(sDayOffset, mDataSource, value); }
		}
		
		[LocalizedDisplayName("PropertiesDictionary.NameMonthOffset")]
		[LocalizedDescription("PropertiesDictionary.DescMonthOffset")]
		[LocalizedCategory("PropertiesDictionary.CategoryDataSourceDate")]
		public int MonthOffset
		{
			get { return GetProperty(sMonthOffset, mDataSource); }
			set { SetProperty(sMonthOffset, mDataSource, value); }
		}

		[LocalizedDisplayName("PropertiesDictionary.NameYearOffset")]
		[LocalizedDescription("PropertiesDictionary.DescYearOffset")]
		[LocalizedCategory("PropertiesDictionary.CategoryDataSourceDate")]
		public int YearOffset
		{
			get { return GetProperty(sYearOffset, mDataSource); }
			set { SetProperty(sYearOffset, mDataSource, value); }
		}

		#endregion

		#region Methods

		public override void SetupShapeBindings(object target)
		{
			// Only a DateDataSource target replaces the backing source; any other target keeps the
			// current one, and the base binding runs in both cases.
			if (target is DateDataSource)
				mDataSource = target as DateDataSource;
			base.SetupShapeBindings(target);
		}

		#endregion

		#region ShapeProperties Members

		/// <summary>
		/// Decode reads these back after the base data in this same order, a string and then three
		/// Int32 values, so the two methods must change together.
		/// </summary>
		public override void Encode(BinaryWriter writer)
		{
			base.Encode(writer);

			writer.Write(UserDateFormat);
			writer.Write(DayOffset);
			writer.Write(MonthOffset);
			writer.Write(YearOffset);
		}

		/// <summary>
		/// The values are assigned to the passed properties object, not to this instance; if that
		/// object is not a TextDateProperties, only the base data is read.
		/// </summary>
		public override void Decode(BinaryReader reader, ShapeBasicProperties properties)
		{
			base.Decode(reader, properties);
			var target = properties as TextDateProperties;
			if (target == null)
				return;

			target.UserDateFormat = reader.ReadString();
			target.DayOffset = reader.ReadInt32();
			target.MonthOffset = reader.ReadInt32();
			target.YearOffset = reader.ReadInt32();
		}

		/// <summary>
		/// The date fields are filled only when the legacy object is a DateText and the target is a
		/// TextDateProperties; otherwise only the base mapping applies.
		/// </summary>
		public override void SetPropertiesFromLegacy(GrObject obj, ShapeBasicProperties properties)
		{
			base.SetPropertiesFromLegacy(obj, properties);

			var legacySource = obj as DateText;
			if (legacySource == null)
				return;

			var target = properties as TextDateProperties;
			if (target == null)
				return;

			// Codes 0 and 1 select fixed formats, while 2 defers to UserFormat 0 to 2; for example
			// BaseFormat 2 with UserFormat 1 gives "m/d/yyyy". Any other code leaves
			// UserDateFormat unchanged.
			switch (legacySource.BaseFormat)
			{
				case 0:
					target.UserDateFormat = "dd.mm.yyyy";
					break;

				case 1:
					target.UserDateFormat = "mmm dd,yyyy";
					break;

				case 2:

					if (legacySource.UserFormat == 0)
						target.UserDateFormat = "d/m/yyyy";
					if (legacySource.UserFormat == 1)
						target.UserDateFormat = "m/d/yyyy";

					if (legacySource.UserFormat == 2)
						target.UserDateFormat = "yyyy/m/d";

					break;
			}

			// The offsets are copied whichever format branch ran, including when no format
			// matched.
			target.DayOffset = legacySource.DayOffset;
			target.MonthOffset = legacySource.MonthOffset;
			target.YearOffset = legacySource.YearOffset;
		}

		#endregion
	}
}
