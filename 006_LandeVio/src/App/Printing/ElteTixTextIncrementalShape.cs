/*
 * Shows an incrementing value in a text box that the user cannot edit, built on the constant text
 * shape's rectangle-and-text-box layout. Its own event setup leaves out the base class's editing
 * handlers, so the text comes only from an IncrementalDataSource bound to the shape's properties.
 * A change to a watched property, a field-code toggle or a new maximum length rebuilds the text,
 * cuts it to the maximum length and sets the error flag. Increment moves the data source on to its
 * next value.
 */
using System.ComponentModel;
using System.Windows;
using LandeVio.UI;
using LandeVio.UI.DataSource;
using LandeVio.UI.ElteTix;
using LandeVio.UI.ElteTix.Properties;
using LandeVio.UI.ElteTix.Shapes;

namespace App.Printing
{
    /// <summary>
    /// Creates a shape that can be re-sized, moved, and allow users to change properties
    /// on the shape. This shape displays an "Incremental" extended shape.
    /// </summary>
    internal sealed class ElteTixTextIncrementalShape : ElteTixTextConstantShape
    {
        private readonly IncrementalDataSource _dataSource;

        public ElteTixTextIncrementalShape(Point origin, IMBossDesignerContext context)
            : base(origin, context)
        {
            // The data source is set with Step 1 before the handler below is attached.
            _dataSource = new IncrementalDataSource { Step = 1 };
            ((INotifyPropertyChanged)this.Properties).PropertyChanged+=OnProperties_PropertyChanged;
        }


        private void OnProperties_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_dataSource == null)
                return;

            // Only these three looked-up property names cause a redraw; changes to any other
            // property leave the text as it is.
            if (e.PropertyName.Equals(StringLookup.ToStr(2166)) || e.PropertyName.Equals(StringLookup.ToStr(2177)) ||
                e.PropertyName.Equals(StringLookup.ToStr(2196)))
            {
                DoShowFieldCodes();
            }

        }


        public override void FinishCreatingShape()
        {
            // The base call creates the text box and its bindings first, so these starting values
            // (1, one digit, no leading zeros) are applied after the bindings exist.
            base.FinishCreatingShape();

            ((ElteTixTextIncrementalProperties) this.Properties).Value = 1;
            ((ElteTixTextIncrementalProperties) this.Properties).UseLeadingZeros = false;
            ((ElteTixTextIncrementalProperties) this.Properties).NumDigits = 1;
        }


        /// <summary>
        /// Replaces the base handlers completely, so there is no double-click or keyboard editing;
        /// the box stays disabled and only shows bound values.
        /// </summary>
        protected override void InitializeEvents()
        {
            TextBox.IsHitTestVisible = false;
            TextBox.IsEnabled = false;
            TextBox.DataContext = this.Properties;
        }

        protected override void InitializeShapeProperties()
        {
            base.InitializeShapeProperties();

            // Binds the data source in addition to the text box bindings set up by the base, so
            // property edits reach the value generator.
            var prop = this.Properties as ElteTixBaseProperties;
            if (prop != null)
                prop.SetupShapeBindings(_dataSource);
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
                // Redraws straight away so the change of mode shows without waiting for a property
                // change.
                DoShowFieldCodes();
            }
        }

        public override bool IsIncremental
        {
            get { return true; }
        }

        public override void Increment()
        {
            _dataSource.Increment();
        }


        protected override void DoShowFieldCodes()
        {
            if (TextBox == null)
                return;

            // Upper case is always forced, which matches the text box's casing; the field-code
            // flag is added only while field codes are shown.
            DrawCodes codes = (IsShowFieldCodes ? DrawCodes.ShowFieldCode : DrawCodes.None) | DrawCodes.ForceUpperCase;
            string rawText = _dataSource.GetText(DrawCodes.ForceUpperCase);
            int maxLength = GetMaxLength();

            // The displayed text is cut to the limit: a 7-character result with a limit of 5 shows
            // its first 5 characters.
            TextBox.Text = _dataSource.GetText(codes).Length > maxLength ? _dataSource.GetText(codes).Substring(0, maxLength) : _dataSource.GetText(codes);
            // Validation uses the plain text without field codes, and it flags overflow even
            // though the display was truncated.
            IsError = rawText.Length > maxLength || HasInvalidCharacters(rawText);
        }

        protected override void Dispose(bool disposing)
        {
            ((INotifyPropertyChanged)this.Properties).PropertyChanged -= OnProperties_PropertyChanged;
            base.Dispose(disposing);
        }
    }
}
