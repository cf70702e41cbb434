/*
 * Extends the constant RFID shape so that its text box shows text produced by a DateDataSource.
 * The constructor creates the data source and subscribes to the shape's property changes. When
 * Text, Date, SpecialRule, UserDateFormat or one of the day, month or year offsets changes, or
 * IsShowFieldCodes is set, DoShowFieldCodes rewrites the text box from the data source.
 * InitializeShapeProperties adds the data source to the same binding setup after the base has
 * bound the text box, and Dispose(bool) detaches the property handler.
 */
using System;
using System.ComponentModel;
using System.Windows;
using LandeVio.UI.DataSource;
using LandeVio.UI.Designer.Properties;

namespace LandeVio.UI.Designer.Composites {
    /// <summary>
    /// Represents a Rfid Date shape.
    /// </summary>
    public sealed class RfidDateShape : RfidConstantShape
    {
        /// <summary>
        /// Data source of the date value.
        /// </summary>
        private readonly DateDataSource _dataSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="RfidDateShape"/> class.
        /// </summary>
        /// <param name="origin">Origin of the shape.</param>
        /// <param name="context">The DesignerContext instance. Must be live as long as the shape is in use.</param>
        public RfidDateShape(Point origin, IDesignerContext context)
            : base(origin, context)
        {
            this._dataSource = new DateDataSource();
            // Subscribed only after the data source exists, so the handler has something to read.
            this.Properties.PropertyChanged += this.Properties_PropertyChanged;
        }

        private void Properties_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this._dataSource == null)
            {
                return;
            }

            // Names are compared by exact, case-sensitive match; any other property change leaves
            // the text as it is.
            if (e.PropertyName.Equals("Text") ||
                e.PropertyName.Equals("Date") ||
                e.PropertyName.Equals("SpecialRule") ||
                e.PropertyName.Equals("UserDateFormat") ||
                e.PropertyName.Equals("DayOffset") || e.PropertyName.Equals("MonthOffset") || e.PropertyName.Equals("YearOffset"))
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
            // RfidDateProperties.
            var rfidDateProperties = (RfidDateProperties)this.Properties;
            // Set after the base has created and bound the text box, so a change notification for
            // it reaches the handler above.
            rfidDateProperties.UserDateFormat = "ww.yyyy";
        }

        protected override void InitializeShapeProperties()
        {
            base.InitializeShapeProperties();

            var basicProperties = this.Properties as ShapeBasicProperties;

            if (basicProperties != null)
            {
                // Runs after the base call, so the text box bindings already exist when the data
                // source is added.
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

        protected override void DoShowFieldCodes()
        {
            // Returns while FinishCreatingShape has not yet created the text box.
            if (this.TextBox == null)
            {
                return;
            }

            // Either Codes or None is passed to GetText, depending on whether field codes are
            // shown.
            var showFieldCodes = this.IsShowFieldCodes ? DrawCodes.Codes : DrawCodes.None;
            this.TextBox.Text = this._dataSource.GetText(showFieldCodes);
        }

        protected override void Dispose(bool disposing)
        {
            // Detached before the base dispose, and for both values of disposing.
            this.Properties.PropertyChanged -= this.Properties_PropertyChanged;
            base.Dispose(disposing);
        }
    }
}
