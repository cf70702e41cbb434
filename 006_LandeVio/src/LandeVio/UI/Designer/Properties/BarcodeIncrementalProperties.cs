namespace LandeVio.UI.Designer.Properties
{
    using LandeVio.UI.Interception;
    using System;
    using System.IO;

    using LandeVio.UI.DataSource;
    using LandeVio.UI.Designer.Properties.Attributes;

    /// <summary>
    /// A serializable description of an incremental barcode shape, with persistent
    /// properties.
    /// </summary>
    [NotifyPropertyChanged]
    public sealed class BarcodeIncrementalProperties
		: BarcodeConstantProperties
    {
        /// <summary>
        /// Each key ties a persisted property name to the getter and setter on
        /// IncrementalDataSource, so values are always read from and written to the current data
        /// source.
        /// </summary>
        private static readonly DesignerProperty<IncrementalDataSource, int> ValueKey = new DesignerProperty<IncrementalDataSource, int>(
			"Value",
			dataSource => dataSource.Value,
			(dataSource, value) => dataSource.Value = value);
        private static readonly DesignerProperty<IncrementalDataSource, bool> UseLeadingZerosKey = new DesignerProperty<IncrementalDataSource, bool>(
			"UseLeadingZeros",
			dataSource => dataSource.UseLeadingZeros,
			(dataSource, value) => dataSource.UseLeadingZeros = value);
        private static readonly DesignerProperty<IncrementalDataSource, int> NumDigitsKey = new DesignerProperty<IncrementalDataSource, int>(
			"NumDigits",
			dataSource => dataSource.NumDigits,
			(dataSource, value) => dataSource.NumDigits = value);
        private static readonly DesignerProperty<IncrementalDataSource, int> StepKey = new DesignerProperty<IncrementalDataSource, int>(
			"Step",
			dataSource => dataSource.Step,
			(dataSource, value) => dataSource.Step = value);
        private static readonly DesignerProperty<IncrementalDataSource, bool> ResetSequenceKey = new DesignerProperty<IncrementalDataSource, bool>(
			"ResetSequence",
			dataSource => dataSource.ResetSequence,
			(dataSource, value) => dataSource.ResetSequence = value);
		/// <summary>
		/// Replaced by the shape's own data source in SetupShapeBindings; until then the properties
		/// act on this standalone instance.
		/// </summary>
		private IncrementalDataSource _dataSource = new IncrementalDataSource();
        
        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeIncrementalProperties"/> class.
        /// </summary>
        public BarcodeIncrementalProperties()
        {
        }

        /// <summary>
        /// Gets or sets the value of the data source.
        /// </summary>
		[LocalizedDescription("PropertiesDictionary.DescValue")]
		[LocalizedCategory("PropertiesDictionary.CategoryDataSourceIncremental")]
		[LocalizedDisplayName("PropertiesDictionary.NameValue")]
		public int Value
        {
            get
            {
				return GetProperty(ValueKey, _dataSource);
            }
            set
            {
				SetProperty(ValueKey, _dataSource, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to use leading zeros.
        /// </summary>
		[LocalizedDisplayName("PropertiesDictionary.NameUseLeadingZeros")]
		[LocalizedDescription("PropertiesDictionary.DescUseLeadingZeros")]
		[LocalizedCategory("PropertiesDictionary.CategoryDataSourceIncremental")]
		public bool UseLeadingZeros
        {
            get
            {
				return GetProperty(UseLeadingZerosKey, _dataSource);
            }
            set
            {
				SetProperty(UseLeadingZerosKey, _dataSource, value);
            }
        }

        /// <summary>
        /// Gets or sets the number of digits.
        /// </summary>
		[LocalizedCategory("PropertiesDictionary.CategoryDataSourceIncremental")]
		[LocalizedDescription("PropertiesDictionary.DescNumDigits")]
		[LocalizedDisplayName("PropertiesDictionary.NameNumDigits")]
		public int NumDigits
        {
            get
            {
				return GetProperty(NumDigitsKey, _dataSource);
            }
            set
            {
				SetProperty(NumDigitsKey, _dataSource, value);
            }
        }

        /// <summary>
        /// Gets or sets the step.
        /// </summary>
		[LocalizedDescription("PropertiesDictionary.DescStep")]
		[LocalizedDisplayName("PropertiesDictionary.NameStep")]
		[LocalizedCategory("PropertiesDictionary.CategoryDataSourceIncremental")]
		public int Step
        {
            get
            {
				return GetProperty(StepKey, _dataSource);
            }
            set
            {
				SetProperty(StepKey, _dataSource, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to reset sequence.
        /// </summary>
		[LocalizedDescription("PropertiesDictionary.DescResetSequence")]
		[LocalizedDisplayName("PropertiesDictionary.NameResetSequence")]
		[LocalizedCategory("PropertiesDictionary.CategoryDataSourceIncremental")]
		public bool ResetSequence
        {
            get
            {
				return GetProperty(ResetSequenceKey, _dataSource);
            }
            set
            {
				SetProperty(ResetSequenceKey, _dataSource, value);
            }
        }

        /// <summary>
		/// Sets up the shape bindings.
        /// </summary>
		/// <param name="target">The target object to configure.</param>
		public override void SetupShapeBindings(
			object target)
        {
			// When the target is an IncrementalDataSource, all later property reads and writes go
			// to it. Any other target keeps the current source and only gets the base bindings.
			var ds = target as IncrementalDataSource;
			if (ds != null)
			{
				_dataSource = ds;
			}
			base.SetupShapeBindings(
				target);
        }

        /// <summary>
		/// Encode the current instance to the <see cref="BinaryWriter"/> specified.
        /// </summary>
        /// <param name="writer">
		/// The writer.
        /// </param>
		public override void Encode(
			BinaryWriter writer)
        {
			// The field order here must match Decode exactly, because the reader has no field
			// names to go by.
			base.Encode(
				writer);

			writer.Write(Value);
			writer.Write(UseLeadingZeros);
			writer.Write(NumDigits);
			// This backtick marks that Step and ResetSequence follow. Files written without it end
			// after NumDigits, and Decode uses the marker to tell the two layouts apart.
			writer.Write('`');
			writer.Write(Step);
			writer.Write(ResetSequence);
        }

        /// <summary>
		/// Decode the current instance from the <see cref="BinaryReader"/> specified.
        /// </summary>
        /// <param name="reader">
		/// The reader.
        /// </param>
        /// <param name="properties">
		/// The properties.
        /// </param>
		public override void Decode(
			BinaryReader reader, 
			ShapeBasicProperties properties)
        {
			// The base fields are read first because Encode writes them first. Skipping this would
			// shift every field below.
			base.Decode(
				reader, 
				properties);

			// The reads below happen only for incremental targets, so for any other target the
			// stream is left positioned after the base fields.
			var target = properties as BarcodeIncrementalProperties;
			if (target == null)
			{
				return;
			}

			target.Value = reader.ReadInt32();
			target.UseLeadingZeros = reader.ReadBoolean();
			target.NumDigits = reader.ReadInt32();
			// PeekChar returns -1 at the end of the stream, so a file that ends after NumDigits
			// keeps the current Step and ResetSequence. PeekChar throws ArgumentException when the
			// next bytes are not a valid char in the reader's encoding, and that case is treated
			// the same way.
			try
			{
				// 96 is the char code of the backtick that Encode writes as its marker.
				if (reader.PeekChar().Equals(96))
				{
					// This consumes the marker so the stream is positioned at Step.
					var marker = reader.ReadChar();
					target.Step = reader.ReadInt32();
					target.ResetSequence = reader.ReadBoolean();
				}
			}
			catch (ArgumentException)
			{
			}
        }

        /// <summary>
		/// Sets the properties from legacy, as defined by <see cref="LandeVio.Import.LegacyObjects.GrObject"/>.
        /// </summary>
        /// <param name="obj">
		/// The shape.
        /// </param>
		/// <param name="properties">
		/// The target properties.
		/// </param>
		public override void SetPropertiesFromLegacy(
			LandeVio.Import.LegacyObjects.GrObject obj, 
			ShapeBasicProperties properties)
        {
			base.SetPropertiesFromLegacy(
				obj, 
				properties);

			// Only legacy incremental barcodes have these fields. Other legacy objects keep only
			// what the base class set.
			var target = obj as LandeVio.Import.LegacyObjects.IncrementalBarcode;
			if (target == null)
			{
				return;
			}

			var properties2 = properties as BarcodeIncrementalProperties;
			if (properties2 == null)
			{
				return;
			}

			properties2.Value = target.Start;
			properties2.UseLeadingZeros = target.UseLeadingZeros;
			properties2.NumDigits = target.NumDigits;
			// Legacy objects carry no step or reset setting, so these fixed values are used:
			// counting by 1 with no reset.
			properties2.Step = 1;
			properties2.ResetSequence = false;
        }
    }
}
