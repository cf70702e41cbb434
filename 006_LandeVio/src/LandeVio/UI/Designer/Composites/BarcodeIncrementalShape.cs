/*
 * Shows a barcode whose content comes from an incrementing sequence rather than a fixed value. The
 * constructor creates the sequence source and subscribes to the shape's property changes. The
 * sequence source is bound to the shape properties during initialization. When a sequence-related
 * setting or the field-code display mode changes, the barcode's encoded code and human-readable
 * text are rebuilt from that source. The advancing and reading of the sequence value are delegated
 * straight to it.
 */
using System.ComponentModel;
using System.Windows;
using LandeVio.UI.Core;
using LandeVio.UI.DataSource;
using LandeVio.UI.Designer.Properties;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Table;

namespace LandeVio.UI.Designer.Composites
{
    public sealed class BarcodeIncrementalShape : BarcodeConstantShape
    {
        /// <summary>
        /// Created in the constructor after the base constructor has run, so it is null during the
        /// base constructor.
        /// </summary>
        private readonly IncrementalDataSource _incrementalDataSource;

        public BarcodeIncrementalShape(Point origin, IDesignerContext context, string symbologyName) : base(origin,
            context, symbologyName)
        {
            _incrementalDataSource = new IncrementalDataSource();
            // Unsubscribed in Dispose.
            Properties.PropertyChanged += ShapePropertiesOnPropertyChanged;
        }

        public BarcodeIncrementalShape(Point origin, IDesignerContext context)
            : this(origin, context, "Code128")
        {
        }

        private void ShapePropertiesOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_incrementalDataSource == null)
                return;

            // Only these five sequence settings trigger a rebuild of the barcode text; any other
            // property change is ignored.
            if (e.PropertyName.Equals("Step") || e.PropertyName.Equals("Value") ||
                e.PropertyName.Equals("NumDigits") || e.PropertyName.Equals("UseLeadingZeros") ||
                e.PropertyName.Equals("ResetSequence"))
                HandleRefresh();
        }
        #region Methods

        public override void FinishCreatingShape()
        {
            // Base setup runs first. The cast throws InvalidCastException if Properties is not a
            // BarcodeIncrementalProperties.
            base.FinishCreatingShape();
            ((BarcodeIncrementalProperties)Properties).Value = 1;
            ((BarcodeIncrementalProperties)Properties).UseLeadingZeros = false;
            ((BarcodeIncrementalProperties)Properties).NumDigits = 1;
            ((BarcodeIncrementalProperties)Properties).Step = 1;
            ((BarcodeIncrementalProperties)Properties).ResetSequence = false;
        }

        #endregion
        protected override void InitializeShapeProperties()
        {
            base.InitializeShapeProperties();
            var shapeProperties = Properties as ShapeBasicProperties;
            if (shapeProperties != null)
            {
                // Skipped when Properties is not a ShapeBasicProperties, in which case the
                // sequence source stays unbound.
                shapeProperties.SetupShapeBindings(_incrementalDataSource);
            }
        }

        #region Properties

        public override bool IsShowFieldCodes
        {
            get { return base.IsShowFieldCodes; }
            set
            {
                base.IsShowFieldCodes = value;
                // Rebuilds the text so the human-readable line appears or disappears with the new
                // mode.
                HandleRefresh();
            }
        }

        public override bool IsIncremental => true;

        public override void Increment()
        {
            _incrementalDataSource.Increment();
        }

        public override int IncrementValue
        {
            get { return _incrementalDataSource.Value; }
            set { _incrementalDataSource.Value = value; }
        }

        public override bool ResetIncrement
        {
            get { return _incrementalDataSource.ResetSequence; }
        }

        #endregion

        private void HandleRefresh()
        {
            // The encoded code is always taken without field codes, while the displayed text
            // includes them only when they are shown. When field codes are off, both calls use
            // DrawCodes.None.
            var drawFlags = IsShowFieldCodes ? DrawCodes.FieldCodes : DrawCodes.None;
            var codeForPrinting = _incrementalDataSource.GetText(DrawCodes.None);
            var codeForDisplay = _incrementalDataSource.GetText(drawFlags);

            // Cleared first so that the human-readable text stays null unless field codes are
            // shown.
            barcode.Barcode.HumanReadableText = null;

            barcode.Barcode.Code = codeForPrinting;
            if (IsShowFieldCodes)
                barcode.Barcode.HumanReadableText = codeForDisplay;
        }

        protected override void Dispose(bool disposing)
        {
            Properties.PropertyChanged -= ShapePropertiesOnPropertyChanged;
            base.Dispose(disposing);
        }
    }
}
