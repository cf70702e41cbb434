/*
 * Shows a counter value from an IncrementalDataSource that advances on each Increment call. The
 * shape properties are bound to the data source, and changes to the value, digit, step or reset
 * properties rewrite the text from GetText. IncrementValue and ResetIncrement expose the data
 * source's state to the rest of the designer.
 */
using System.Windows;
using LandeVio.UI.DataSource;
using LandeVio.UI.Designer.Properties;

namespace LandeVio.UI.Designer.Composites
{
    public sealed class TextIncrementalShape : TextConstantShape
    {
        private readonly IncrementalDataSource _dataSource;

        public TextIncrementalShape(Point origin, IDesignerContext context)
            : base(origin, context)
        {            
            _dataSource = new IncrementalDataSource();
            Properties.PropertyChanged += TextIncrementalShapePropertyChanged;
        }

        /// <summary>
        /// Only the counter settings listed here trigger a rebuild; other property changes leave
        /// the text alone.
        /// </summary>
        private void TextIncrementalShapePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (_dataSource == null)
                return;
            
            // watch for changes and rebuild displayed value for relevant properties
            if (e.PropertyName.Equals("Value") ||
                e.PropertyName.Equals("UseLeadingZeros") ||
                e.PropertyName.Equals("NumDigits") ||
                e.PropertyName.Equals("Step") ||
                e.PropertyName.Equals("ResetSequence"))
            {
                RebuildTextValue();
            }            
        }

        public override void FinishCreatingShape()
        {
            base.FinishCreatingShape();

            // Editing is switched off because the value comes from the counter.
            RemoveEditable();

            textBox.IsHitTestVisible = false;
            textBox.IsEnabled = false;
            // The defaults set next, start value 1, step 1, one digit without leading zeros and no
            // reset, are all watched names, so any that raise PropertyChanged rebuild the text.
            textBox.DataContext = Properties;
            ((TextIncrementalProperties)Properties).Value = 1;
            ((TextIncrementalProperties) Properties).UseLeadingZeros = false;
            ((TextIncrementalProperties) Properties).NumDigits = 1;
            ((TextIncrementalProperties) Properties).Step = 1;
            ((TextIncrementalProperties) Properties).ResetSequence = false;
        }

        /// <summary>
        /// The counter source is bound after the base text box bindings, so both follow the same
        /// properties.
        /// </summary>
        protected override void InitializeShapeProperties()
        {
            base.InitializeShapeProperties();
            var shapeProperties = Properties as ShapeBasicProperties;
            if (shapeProperties != null)
                shapeProperties.SetupShapeBindings(_dataSource);
        }

        public override bool IsShowFieldCodes
        {
            get
            {
                return base.IsShowFieldCodes;
            }
            set
            {
                base.IsShowFieldCodes = value;
                RebuildTextValue();
            }
        }

        public override bool IsIncremental
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Advances the counter only; the displayed text is rebuilt by a later watched property
        /// change or field-code toggle.
        /// </summary>
        public override void Increment()
        {
            _dataSource.Increment();
        }

        /// <summary>
        /// Reads and writes go straight to the data source's Value.
        /// </summary>
        public override int IncrementValue
        {
            get
            {
                return _dataSource.Value;
            }
            set
            {
                _dataSource.Value = value;
            }
        }

        public override bool ResetIncrement
        {
            get
            {
                return _dataSource.ResetSequence;
            }
        }

        /// <summary>
        /// Field-code mode shows the field code instead of the current counter value.
        /// </summary>
        private void RebuildTextValue()
        {
            if (textBox == null)
                return;

            var viewCode = IsShowFieldCodes ? DrawCodes.FieldCodes : DrawCodes.None;
            textBox.Text = _dataSource.GetText(viewCode);
        }

        protected override void Dispose(bool disposing)
        {
            Properties.PropertyChanged -= TextIncrementalShapePropertyChanged;
            base.Dispose(disposing);
        }
    }
}
