using System.ComponentModel;
using System.Windows;
using LandeVio.UI.DataSource;
using LandeVio.UI.Designer.Properties;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Table;

namespace LandeVio.UI.Designer.Composites
{
    /// <summary>
    /// A text element showing up to five columns of the linked table's active row (or of the row
    /// being printed), like the table barcode and RFID elements.
    /// </summary>
    public sealed class TextTableShape : TextConstantShape
    {
        private readonly ITableDataProvider _tableDataProvider;
        private readonly TableDataSource _dataSource;

        public TextTableShape(Point origin, IDesignerContext context, DesignerView parent, ITableDataFactory tableDataFactory)
            : base(origin, context)
        {
            _tableDataProvider = tableDataFactory.GetDefaultTableDataProvider(parent);
            _dataSource = new TableDataSource(_tableDataProvider);
            Properties.PropertyChanged += TextTableShapePropertyChanged;
            _tableDataProvider.ActiveRowColumnValueChanged += TableDataProviderActiveRowColumnValueChanged;
        }

        public override bool IsTableElement
        {
            get { return true; }
        }

        public override void FinishCreatingShape()
        {
            base.FinishCreatingShape();

            RemoveEditable();
            textBox.IsHitTestVisible = false;
            textBox.IsEnabled = false;
            RebuildTextValue();
        }

        protected override void InitializeShapeProperties()
        {
            base.InitializeShapeProperties();
            var shapeProperties = Properties as ShapeBasicProperties;
            if (shapeProperties != null)
                shapeProperties.SetupShapeBindings(_dataSource);
        }

        public override void SetTableRow(int row)
        {
            base.SetTableRow(row);
            _dataSource.PrintRow = row;
            RebuildTextValue();
        }

        public override bool IsShowFieldCodes
        {
            get { return base.IsShowFieldCodes; }
            set
            {
                base.IsShowFieldCodes = value;
                RebuildTextValue();
            }
        }

        private void TextTableShapePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_dataSource == null)
                return;

            if (e.PropertyName.StartsWith(PropertyPathConstants.ColumnPropertyPrefix))
            {
                _dataSource.ChangeColumnForReference(e.PropertyName);
            }

            RebuildTextValue();
        }

        private void TableDataProviderActiveRowColumnValueChanged(object sender, LandeVio.UI.Core.ActiveRowColumnValueChangedEventArgs e)
        {
            RebuildTextValue();
        }

        private void RebuildTextValue()
        {
            if (textBox == null || _dataSource == null)
                return;

            var drawCodes = IsShowFieldCodes ? DrawCodes.FieldCodes : DrawCodes.None;
            if (IsPrinting)
                drawCodes |= DrawCodes.Print;
            textBox.Text = _dataSource.GetText(drawCodes);
        }

        protected override void Dispose(bool disposing)
        {
            Properties.PropertyChanged -= TextTableShapePropertyChanged;
            _tableDataProvider.ActiveRowColumnValueChanged -= TableDataProviderActiveRowColumnValueChanged;
            _dataSource.Dispose();
            base.Dispose(disposing);
        }
    }
}
