/*
 * Extends the constant RFID shape so that its text box shows a counter produced by an
 * IncrementalDataSource. Changes to Value, UseLeadingZeros, NumDigits, Step or ResetSequence, and
 * setting IsShowFieldCodes, make DoShowFieldCodes rewrite the text from the data source. The shape
 * reports itself as incremental, and its Increment, IncrementValue and ResetIncrement overrides go
 * straight to the data source rather than to the shape properties. The data source is added to the
 * property bindings after the base text box binding, and Dispose(bool) detaches the property
 * handler.
 */
using System;
using System.ComponentModel;
using System.Windows;
using LandeVio.UI.DataSource;
using LandeVio.UI.Designer.Properties;

namespace LandeVio.UI.Designer.Composites {
    /// <summary>
    /// Represents a Rfid Incremental shape.
    /// </summary>
    public sealed class RfidIncrementalShape : RfidConstantShape
    {
        /// <summary>
        /// Data source of the incremental value.
        /// </summary>
        private readonly IncrementalDataSource _dataSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="RfidIncrementalShape"/> class.
        /// </summary>
        /// <param name="origin">Origin of the shape.</param>
        /// <param name="context">The DesignerContext instance. Must be live as long as the shape is in use.</param>
        public RfidIncrementalShape(Point origin, IDesignerContext context)
            : base(origin, context)
        {
            this._dataSource = new IncrementalDataSource();
            // Subscribed after the data source is assigned; the handler is removed again in
            // Dispose(bool).
            this.Properties.PropertyChanged += this.Properties_PropertyChanged;
        }

        private void Properties_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this._dataSource == null)
            {
                return;
            }

            // Only these five property names, matched exactly, refresh the text box.
            if (e.PropertyName.Equals("Value") ||
                e.PropertyName.Equals("UseLeadingZeros") ||
                e.PropertyName.Equals("NumDigits") ||
                e.PropertyName.Equals("Step") ||
                e.PropertyName.Equals("ResetSequence"))
            {
                this.DoShowFieldCodes();
            }
        }

        /// <summary>
        /// Initializes the shape's visual appearance.
        /// </summary>
        public override void FinishCreatingShape()
        {
            base.FinishCreatingShape();

            // A direct cast, so it throws InvalidCastException if the properties are not
            // RfidIncrementalProperties.
            var rfidIncrementalProperties = (RfidIncrementalProperties)this.Properties;

            // Defaults after the base has set up bindings: the counter starts at 1 and steps by 1,
            // has one digit and no leading zeros, and does not reset the sequence.
            rfidIncrementalProperties.Value = 1;
            rfidIncrementalProperties.UseLeadingZeros = false;
            rfidIncrementalProperties.NumDigits = 1;
            rfidIncrementalProperties.Step = 1;
            rfidIncrementalProperties.ResetSequence = false;
        }

        protected override void InitializeShapeProperties()
        {
            base.InitializeShapeProperties();

            var basicProperties = this.Properties as ShapeBasicProperties;

            if (basicProperties != null)
            {
                // Adds the data source to the same binding setup used for the text box, after the
                // base call.
                basicProperties.SetupShapeBindings(this._dataSource);
            }
        }

        public override bool IsShowFieldCodes
        {
            get { return base.IsShowFieldCodes; }

            set
            {
                // The base value is stored first so that DoShowFieldCodes reads the new flag.
                base.IsShowFieldCodes = value;
                this.DoShowFieldCodes();
            }
        }

        public override bool IsIncremental
        {
            // Always true, so callers treat this shape as one with a counter.
            get { return true; }
        }

        public override void Increment()
        {
            // Advances only the data source; this method does not itself rewrite the text box.
            this._dataSource.Increment();
        }

        /// <summary>
        /// Reads and writes the data source's Value, not the Value of the shape properties.
        /// </summary>
        public override int IncrementValue
        {
            get { return this._dataSource.Value; }
            set { this._dataSource.Value = value; }
        }

        public override bool ResetIncrement
        {
            // Read-only, and taken from the data source's ResetSequence.
            get { return this._dataSource.ResetSequence; }
        }

        protected override void DoShowFieldCodes()
        {
            if (this.TextBox == null)
            {
                return;
            }

            // Chooses Codes when field codes are shown and None otherwise, then renders the
            // counter text with that choice.
            var showFieldCodes = this.IsShowFieldCodes ? DrawCodes.Codes : DrawCodes.None;
            this.TextBox.Text = this._dataSource.GetText(showFieldCodes);
        }

        protected override void Dispose(bool disposing)
        {
            // Detached before the base dispose, whatever the value of disposing.
            this.Properties.PropertyChanged -= this.Properties_PropertyChanged;
            base.Dispose(disposing);
        }
    }
}
