using System;
using System.ComponentModel;
using System.Windows;
using LandeVio.UI.DataSource;
using LandeVio.UI.Designer.Properties;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Table;

namespace LandeVio.UI.Designer.Composites {
    /// <summary>
    /// Represents a Rfid Table shape.
    /// </summary>
    public sealed class RfidTableShape : RfidConstantShape
    {
        /// <summary>
        /// Provider which can get table data.
        /// </summary>
        private readonly ITableDataProvider _tableDataProvider;

        /// <summary>
        /// Data source of the table value.
        /// </summary>
        private readonly TableDataSource _dataSource;

        /// <summary>
        /// Initializes a new instance of the <see cref="RfidTableShape"/> class.
        /// </summary>
        /// <param name="origin">Origin of the shape.</param>
        /// <param name="context">The DesignerContext instance. Must be live as long as the shape is in use.</param>
        /// <param name="parent">Parent designer view of the shape</param>
        /// <param name="tableDataFactory">The table data factory.</param>
        public RfidTableShape(Point origin, IDesignerContext context, DesignerView parent, ITableDataFactory tableDataFactory)
            : base(origin, context)
        {
            // InitializeComponent runs a second time here, because the base constructor has
            // already called it.
            this.InitializeComponent(this.CreateRectangle(), origin, context);
            // The provider comes from the parent view, so the shape reads that view's table.
            this._tableDataProvider = tableDataFactory.GetDefaultTableDataProvider(parent);
            this._dataSource = new TableDataSource(this._tableDataProvider);
            this.Properties.PropertyChanged += this.Properties_PropertyChanged;
            // The handler is removed in Dispose, so the provider no longer keeps a
            // reference to this shape after that.
            this._tableDataProvider.ActiveRowColumnValueChanged += this._tableDataProvider_ActiveRowColumnValueChanged;
        }

        public override bool IsTableElement
        {
            get { return true; }
        }

        private void Properties_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // A change that arrives before the text box exists is dropped, including a column
            // reference change.
            if (this.TextBox == null)
            {
                return;
            }

            // A table column property ("TableColumn1" ...) is passed on as a column reference.
            if (e.PropertyName.StartsWith(PropertyPathConstants.ColumnPropertyPrefix))
            {
                this._dataSource.ChangeColumnForReference(e.PropertyName);
            }

            // Every property change redraws the text, not just changes to column properties.
            this.DoShowFieldCodes();
        }

        protected override void InitializeShapeProperties()
        {
            // The base call binds the text box; the table properties then read and write this
            // shape's table source, as the date and incremental RFID shapes do with theirs.
            base.InitializeShapeProperties();

            var basicProperties = this.Properties as ShapeBasicProperties;

            if (basicProperties != null)
            {
                basicProperties.SetupShapeBindings(this._dataSource);
            }
        }

        private void _tableDataProvider_ActiveRowColumnValueChanged(object sender, Core.ActiveRowColumnValueChangedEventArgs e)
        {
            this.DoShowFieldCodes();
        }

        public override void SetTableRow(int row)
        {
            base.SetTableRow(row);
            // The print row is set before the redraw so that the text shows that row's value.
            this._dataSource.PrintRow = row;
            this.DoShowFieldCodes();
        }

        protected override void DoShowFieldCodes()
        {
            if (this.TextBox == null)
            {
                return;
            }

            var showFieldCodes = this.IsShowFieldCodes ? DrawCodes.Codes : DrawCodes.None;

            // While printing, the Print flag is combined with any field-code flag.
            if (this.IsPrinting)
            {
                showFieldCodes |= DrawCodes.Print;
            }

            this.TextBox.Text = this._dataSource.GetText(showFieldCodes);
        }

        /// <summary>
        /// This overrides the parameterless Dispose, while the sibling shapes override
        /// Dispose(bool).
        /// </summary>
        public override void Dispose()
        {
            this.Properties.PropertyChanged -= this.Properties_PropertyChanged;
            this._tableDataProvider.ActiveRowColumnValueChanged -= this._tableDataProvider_ActiveRowColumnValueChanged;
            this._dataSource.Dispose();
            base.Dispose();
        }
    }
}
