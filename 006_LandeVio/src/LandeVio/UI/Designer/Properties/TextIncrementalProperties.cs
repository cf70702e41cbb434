/*
 * Exposes the settings of an incremental text data source to the designer's property grid, and
 * saves, loads and imports them. Each public property passes a static getter/setter pair and the
 * current data source to the base GetProperty/SetProperty. SetupShapeBindings swaps in the bound
 * shape's data source, so later reads and writes act on that source. Encode and Decode handle the
 * same field order after the base fields, and a backtick marks that Step and ResetSequence follow.
 * SetPropertiesFromLegacy fills the same settings from a legacy IncrementalText object.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.IO;

using LandeVio.Import.LegacyObjects;
using LandeVio.UI.Designer.Properties.Attributes;
using LandeVio.UI.Interception;

namespace LandeVio.UI.Designer.Properties
{
    /// <summary>
    /// Properties of <see cref="DataSource.IncrementalDataSource"/>.
    /// </summary>
    [NotifyPropertyChanged]
    public sealed class TextIncrementalProperties : TextConstantProperties
    {
        /// <summary>
        /// Starts as a new, unbound instance so every property has a target before
        /// SetupShapeBindings supplies the shape's own data source.
        /// </summary>
        private DataSource.IncrementalDataSource m_IncrementalDataSource = new DataSource.IncrementalDataSource();

        /// <summary>
        /// The accessor pair holds the property name plus lambdas that read and write the field on
        /// whichever data source instance is passed in. So one static descriptor serves every
        /// instance of this class.
        /// </summary>
        [SuppressMessage ("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
        private static readonly DesignerProperty<DataSource.IncrementalDataSource, int> PROPERTY_VALUE =
            new DesignerProperty<DataSource.IncrementalDataSource, int> (
                "Value",
                (source) => source.Value,
                (source, value) => source.Value = value);

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        [LocalizedDescription ("PropertiesDictionary.DescValue")]
        [LocalizedCategory ("PropertiesDictionary.CategoryDataSourceIncremental")]
        [LocalizedDisplayName ("PropertiesDictionary.NameValue")]
        public int Value
        {
            // Reads and writes go through the base helpers against m_IncrementalDataSource, never
            // through a field of this class. Changing the bound source therefore changes what this
            // property shows.
            get { return GetProperty (PROPERTY_VALUE, m_IncrementalDataSource); }
            set { SetProperty (PROPERTY_VALUE, m_IncrementalDataSource, value); }
        }

        [SuppressMessage ("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
        private static readonly DesignerProperty<DataSource.IncrementalDataSource, bool> PROPERTY_USE_LEADING_ZEROS =
            new DesignerProperty<DataSource.IncrementalDataSource, bool> (
                "UseLeadingZeros",
                (source) => source.UseLeadingZeros,
                (source, value) => source.UseLeadingZeros = value);

        /// <summary>
        /// Gets or sets a value indicating whether use leading zeros or not.
        /// </summary>
        [LocalizedCategory ("PropertiesDictionary.CategoryDataSourceIncremental")]
        [LocalizedDisplayName ("PropertiesDictionary.NameUseLeadingZeros")]
        [LocalizedDescription ("PropertiesDictionary.DescUseLeadingZeros")]
        public bool UseLeadingZeros
        {
            get { return GetProperty (PROPERTY_USE_LEADING_ZEROS, m_IncrementalDataSource); }
            set { SetProperty (PROPERTY_USE_LEADING_ZEROS, m_IncrementalDataSource, value); }
        }

        [SuppressMessage ("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
        private static readonly DesignerProperty<DataSource.IncrementalDataSource, int> PROPERTY_NUM_DIGITS =
            new DesignerProperty<DataSource.IncrementalDataSource, int> (
                "NumDigits",
                (source) => source.NumDigits,
                (source, value) => source.NumDigits = value);

        /// <summary>
        /// Gets or sets the number of digits.
        /// </summary>
        [LocalizedCategory ("PropertiesDictionary.CategoryDataSourceIncremental")]
        [LocalizedDisplayName ("PropertiesDictionary.NameNumDigits")]
        [LocalizedDescription ("PropertiesDictionary.DescNumDigits")]
        public int NumDigits
        {
            get { return GetProperty (PROPERTY_NUM_DIGITS, m_IncrementalDataSource); }
            set { SetProperty (PROPERTY_NUM_DIGITS, m_IncrementalDataSource, value); }
        }

        [SuppressMessage ("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
        private static readonly DesignerProperty<DataSource.IncrementalDataSource, int> PROPERTY_STEP =
            new DesignerProperty<DataSource.IncrementalDataSource, int> (
                "Step",
                (source) => source.Step,
                (source, value) => source.Step = value);

        /// <summary>
        /// Gets or sets the step.
        /// </summary>
        [LocalizedDisplayName ("PropertiesDictionary.NameStep")]
        [LocalizedDescription ("PropertiesDictionary.DescStep")]
        [LocalizedCategory ("PropertiesDictionary.CategoryDataSourceIncremental")]
        public int Step
        {
            get { return GetProperty (PROPERTY_STEP, m_IncrementalDataSource); }
            set { SetProperty (PROPERTY_STEP, m_IncrementalDataSource, value); }
        }

        [SuppressMessage ("Microsoft.Naming", "CA1707:IdentifiersShouldNotContainUnderscores")]
        private static readonly DesignerProperty<DataSource.IncrementalDataSource, bool> PROPERTY_RESET_SEQUENCE =
            new DesignerProperty<DataSource.IncrementalDataSource, bool> (
                "ResetSequence",
                (source) => source.ResetSequence,
                (source, value) => source.ResetSequence = value);

        /// <summary>
        /// Gets or sets a value indicating whether to reset the sequence.
        /// </summary>
        [LocalizedDescription ("PropertiesDictionary.DescResetSequence")]
        [LocalizedDisplayName ("PropertiesDictionary.NameResetSequence")]
        [LocalizedCategory ("PropertiesDictionary.CategoryDataSourceIncremental")]
        public bool ResetSequence
        {
            get { return GetProperty (PROPERTY_RESET_SEQUENCE, m_IncrementalDataSource); }
            set { SetProperty (PROPERTY_RESET_SEQUENCE, m_IncrementalDataSource, value); }
        }

        /// <inheritdoc/>
        public override void SetupShapeBindings (object target)
        {
            // Only a target of the matching type replaces the backing source. Any other target
            // keeps the current one, and the base binding still runs either way.
            if (target is DataSource.IncrementalDataSource)
            {
                m_IncrementalDataSource = target as DataSource.IncrementalDataSource;
            }

            base.SetupShapeBindings (target);
        }

        /// <inheritdoc/>
        public override void Encode (BinaryWriter writer)
        {
            // Base fields are written first. Decode reads them first too, so both methods must
            // keep the same order.
            base.Encode (writer);

            writer.Write (Value);
            writer.Write (UseLeadingZeros);
            writer.Write (NumDigits);

            // This marker sits in front of Step and ResetSequence. Decode checks for it to learn
            // whether those two fields are in the stream.
            writer.Write ('`');
            writer.Write (Step);
            writer.Write (ResetSequence);
        }

        /// <inheritdoc/>
        public override void Decode (BinaryReader reader, ShapeBasicProperties properties)
        {
            // The base reads its own fields first, so the reader is positioned at Value when this
            // method continues.
            base.Decode (reader, properties);

            // Decoded values go into the passed properties object, not into this instance. For any
            // other type, reading stops after the base fields.
            var incrementalProperties = properties as TextIncrementalProperties;
            if (incrementalProperties == null)
            {
                return;
            }

            incrementalProperties.Value = reader.ReadInt32 ();
            incrementalProperties.UseLeadingZeros = reader.ReadBoolean ();
            incrementalProperties.NumDigits = reader.ReadInt32 ();

            try
            {
                // PeekChar does not advance the reader, and it returns -1 at the end of the
                // stream. When the marker is absent, Step and ResetSequence keep their current
                // values.
                if (reader.PeekChar () == '`')
                {
                    reader.ReadChar ();
                    incrementalProperties.Step = reader.ReadInt32 ();
                    incrementalProperties.ResetSequence = reader.ReadBoolean ();
                }
            }
            catch (ArgumentException)
            {
            }
        }

        /// <inheritdoc/>
        public override void SetPropertiesFromLegacy (GrObject obj, ShapeBasicProperties properties)
        {
            base.SetPropertiesFromLegacy (obj, properties);

            // Objects of any other legacy type get only the base properties.
            var incrementalText = obj as IncrementalText;
            if (incrementalText == null)
            {
                return;
            }

            var incrementalProperties = properties as TextIncrementalProperties;
            if (incrementalProperties == null)
            {
                return;
            }

            // The legacy start number becomes the designer's Value.
            incrementalProperties.Value = incrementalText.Start;

            incrementalProperties.UseLeadingZeros = incrementalText.UseLeadingZeros;
            incrementalProperties.NumDigits = incrementalText.NumDigits;

            // The legacy object supplies nothing for these two settings, so they are set to 1 and
            // false.
            incrementalProperties.Step = 1;
            incrementalProperties.ResetSequence = false;
        }
    }
}
