/*
 * Exposes the settings of an IncrementalDataSource as designer properties of an RFID shape, on top
 * of the ones inherited from RfidConstantProperties. A static constructor builds one
 * DesignerProperty descriptor per setting. Each public property passes its descriptor and the
 * current source to the base GetProperty or SetProperty. SetupShapeBindings replaces the private
 * default source with the shape's own data source, so until binding the properties work against a
 * fresh default instance. Encode writes the settings after the base data, and Decode reads them
 * back in the same order, treating Step and ResetSequence as optional trailing data flagged by a
 * backtick marker.
 */
namespace LandeVio.UI.Designer.Properties
{
	using System;
	using System.IO;
	using LandeVio.UI.Interception;
	using LandeVio.UI.DataSource;
	using LandeVio.UI.Designer.Properties.Attributes;

	[NotifyPropertyChanged]
	public sealed class RfidIncrementalProperties : RfidConstantProperties
	{
		private static readonly DesignerProperty<IncrementalDataSource, Int32> Value_Property;
		private static readonly DesignerProperty<IncrementalDataSource, Boolean> UseLeadingZeros_Property;
		private static readonly DesignerProperty<IncrementalDataSource, Int32> NumDigits_Property;
		private static readonly DesignerProperty<IncrementalDataSource, Int32> Step_Property;
		private static readonly DesignerProperty<IncrementalDataSource, Boolean> ResetSequence_Property;
		/// <summary>
		/// Starts as a new instance so the getters have an object to read before SetupShapeBindings
		/// runs; it is replaced only when the bound target is an IncrementalDataSource.
		/// </summary>
		private IncrementalDataSource source = new IncrementalDataSource();

		/// <summary>
		/// Each descriptor pairs a property name with lambdas that read and write that member on
		/// whichever IncrementalDataSource is passed in, so these static descriptors serve every
		/// instance of this class.
		/// </summary>
		static RfidIncrementalProperties()
		{
			var Value_PropertyName = "Value";
			Func<IncrementalDataSource, Int32> Value_Getter = @this => @this.Value;
			Action<IncrementalDataSource, Int32> Value_Setter = (@this, v) => @this.Value = v;
			Value_Property = new DesignerProperty<IncrementalDataSource, Int32>(Value_PropertyName, Value_Getter, Value_Setter);
			var UseLeadingZeros_PropertyName = "UseLeadingZeros";
			Func<IncrementalDataSource, Boolean> UseLeadingZeros_Getter = @this => @this.UseLeadingZeros;
			Action<IncrementalDataSource, Boolean> UseLeadingZeros_Setter = (@this, v) => @this.UseLeadingZeros = v;
			UseLeadingZeros_Property = new DesignerProperty<IncrementalDataSource, Boolean>(UseLeadingZeros_PropertyName, UseLeadingZeros_Getter, UseLeadingZeros_Setter);
			var NumDigits_PropertyName = "NumDigits";
			Func<IncrementalDataSource, Int32> NumDigits_Getter = @this => @this.NumDigits;
			Action<IncrementalDataSource, Int32> NumDigits_Setter = (@this, v) => @this.NumDigits = v;
			NumDigits_Property = new DesignerProperty<IncrementalDataSource, Int32>(NumDigits_PropertyName, NumDigits_Getter, NumDigits_Setter);
			var Step_PropertyName = "Step";
			Func<IncrementalDataSource, Int32> Step_Getter = @this => @this.Step;
			Action<IncrementalDataSource, Int32> Step_Setter = (@this, v) => @this.Step = v;
			Step_Property = new DesignerProperty<IncrementalDataSource, Int32>(Step_PropertyName, Step_Getter, Step_Setter);
			var ResetSequence_PropertyName = "ResetSequence";
			Func<IncrementalDataSource, Boolean> ResetSequence_Getter = @this => @this.ResetSequence;
			Action<IncrementalDataSource, Boolean> ResetSequence_Setter = (@this, v) => @this.ResetSequence = v;
			ResetSequence_Property = new DesignerProperty<IncrementalDataSource, Boolean>(ResetSequence_PropertyName, ResetSequence_Getter, ResetSequence_Setter);
		}

		[LocalizedDisplayName("PropertiesDictionary.NameValue")]
		[LocalizedCategory("PropertiesDictionary.CategoryDataSourceIncremental")]
		[LocalizedDescription("PropertiesDictionary.DescValue")]
		public Int32 Value
		{
			get { return GetProperty<IncrementalDataSource, Int32>(Value_Property, source); }
			set { SetProperty<IncrementalDataSource, Int32>(Value_Property, source, value); }
		}


		[LocalizedDisplayName("PropertiesDictionary.NameUseLeadingZeros")]
		[LocalizedCategory("PropertiesDictionary.CategoryDataSourceIncremental")]
		[LocalizedDescription("PropertiesDictionary.DescUseLeadingZeros")]
		public Boolean UseLeadingZeros
		{
			get { return GetProperty<IncrementalDataSource, Boolean>(UseLeadingZeros_Property, source); }
			set { SetProperty<IncrementalDataSource, Boolean>(UseLeadingZeros_Property, source, value); }
		}


		[LocalizedDisplayName("PropertiesDictionary.NameNumDigits")]
		[LocalizedCategory("PropertiesDictionary.CategoryDataSourceIncremental")]
		[LocalizedDescription("PropertiesDictionary.DescNumDigits")]
		public Int32 NumDigits
		{
			get { return GetProperty<IncrementalDataSource, Int32>(NumDigits_Property, source); }
			set { SetProperty<IncrementalDataSource, Int32>(NumDigits_Property, source, value); }
		}

		[LocalizedDisplayName("PropertiesDictionary.NameStep")]
		[LocalizedCategory("PropertiesDictionary.CategoryDataSourceIncremental")]
		[LocalizedDescription("PropertiesDictionary.DescStep")]
		public Int32 Step
		{
			get { return GetProperty<IncrementalDataSource, Int32>(Step_Property, source); }
			set { SetProperty<IncrementalDataSource, Int32>(Step_Property, source, value); }
		}

		[LocalizedDisplayName("PropertiesDictionary.NameResetSequence")]
		[LocalizedCategory("PropertiesDictionary.CategoryDataSourceIncremental")]
		[LocalizedDescription("PropertiesDictionary.DescResetSequence")]
		public Boolean ResetSequence
		{
			get { return GetProperty<IncrementalDataSource, Boolean>(ResetSequence_Property, source); }
			set { SetProperty<IncrementalDataSource, Boolean>(ResetSequence_Property, source, value); }
		}

		public override void SetupShapeBindings(Object target)
		{
			// For any other target type the current source is kept, and the base class still
			// performs its own binding.
			if (target is IncrementalDataSource)
				source = target as IncrementalDataSource;
			base.SetupShapeBindings(target);
		}

		#region Decode / Encode
		/// <summary>
		/// The write order must match Decode exactly: base data, Value (Int32), UseLeadingZeros
		/// (Boolean), NumDigits (Int32), the marker char, Step (Int32), ResetSequence (Boolean).
		/// </summary>
		public override void Encode(BinaryWriter writer)
		{
			base.Encode(writer);
			writer.Write(Value);
			writer.Write(UseLeadingZeros);
			writer.Write(NumDigits);
			// This marker tells Decode that Step and ResetSequence follow; a stream without it
			// ends this block after NumDigits.
			writer.Write('`');
			writer.Write(Step);
			writer.Write(ResetSequence);
		}

		/// <summary>
		/// Values are stored into the passed-in properties object, not into this instance; if it is
		/// not an RfidIncrementalProperties, nothing past the base data is read.
		/// </summary>
		public override void Decode(BinaryReader reader, ShapeBasicProperties properties)
		{
			base.Decode(reader, properties);
			var p = (properties as RfidIncrementalProperties);
			if (p == null) return;

			p.Value = reader.ReadInt32();
			p.UseLeadingZeros = reader.ReadBoolean();
			p.NumDigits = reader.ReadInt32();
			try
			{
				// PeekChar returns -1 at the end of the stream without advancing, so a stream that
				// ends after NumDigits leaves Step and ResetSequence at their current values.
				if (reader.PeekChar().Equals((Int32)'`'))
				{
					// Consumes the marker so the reader is positioned at Step; the char itself is
					// not needed.
					Char sign = reader.ReadChar();
					p.Step = reader.ReadInt32();
					p.ResetSequence = reader.ReadBoolean();
				}
			}
			catch (ArgumentException)
			{
			}
		}
		#endregion
	}
}
