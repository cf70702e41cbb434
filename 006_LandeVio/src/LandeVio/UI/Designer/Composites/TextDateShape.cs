/*
 * Shows a read-only date computed by a DateDataSource. InitializeShapeProperties binds the shape
 * properties to that data source, and changes to any date format or offset property, as well as
 * field-code toggles, rewrite the text box from the data source's GetText.
 */
using System.Windows;
using LandeVio.UI.DataSource;
using LandeVio.UI.Designer.Properties;

namespace LandeVio.UI.Designer.Composites
{
    public sealed class TextDateShape : TextConstantShape
    {
        private readonly DateDataSource _dataSource;

        public TextDateShape(Point origin, IDesignerContext context)
            : base(origin, context)
        {            
            _dataSource = new DateDataSource();
            Properties.PropertyChanged += TextDateShapePropertyChanged;
        }

        /// <summary>
        /// Only the listed format and offset properties trigger a rebuild; other property changes
        /// leave the text alone.
        /// </summary>
        private void TextDateShapePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (_dataSource == null)
                return;            
            
            // watch for changes and rebuild displayed date for relevant properties
            if (e.PropertyName.Equals("IsDateDefaultFormat") ||
                e.PropertyName.Equals("DateFormat") ||
                e.PropertyName.Equals("IsDateFormatString") ||
                e.PropertyName.Equals("UserDateFormat") ||
                e.PropertyName.Equals("DayOffset") ||
                e.PropertyName.Equals("MonthOffset") ||
                e.PropertyName.Equals("YearOffset"))
            {
                RebuildTextValue();
            }
        }

        public override void FinishCreatingShape()
        {
            base.FinishCreatingShape();

            // Editing handlers are removed and the box disabled, so the date can only change
            // through the properties.
            RemoveEditable();

            textBox.IsHitTestVisible = false;
            textBox.IsEnabled = false;
            // Binding to the properties directly; setting UserDateFormat next raises a watched
            // property and fills in the first date text.
            textBox.DataContext = Properties;
            ((TextDateProperties)Properties).UserDateFormat = "dd.MM.yyyy";
        }

        /// <summary>
        /// The base binds the text box first; the date source is bound afterwards so it follows the
        /// same properties.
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
        
        /// <summary>
        /// Field-code mode shows the field code instead of the computed date.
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
            Properties.PropertyChanged -= TextDateShapePropertyChanged;
            base.Dispose(disposing);
        }
    }
}
