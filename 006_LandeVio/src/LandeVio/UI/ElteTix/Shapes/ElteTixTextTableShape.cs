using System.ComponentModel;
using System.Windows;
using LandeVio.UI.DataSource;
using LandeVio.UI.ElteTix.Properties;
using LandeVio.UI.Table;

namespace LandeVio.UI.ElteTix.Shapes
{
    /// <summary>
    /// An embossing line filled from up to five columns of the linked table, cut to the line's
    /// length and upper case.
    /// </summary>
    public sealed class ElteTixTextTableShape : ElteTixTextConstantShape
    {
        private readonly ITableDataProvider _tableDataProvider;
        private readonly TableDataSource _dataSource;

        public ElteTixTextTableShape(Point origin, IMBossDesignerContext context, ITableDataFactory tableDataFactory)
            : base(origin, context)
        {
            _tableDataProvider = tableDataFactory.GetDefaultTableDataProvider(context.DesignerView);
            _dataSource = new TableDataSource(_tableDataProvider);
            ((INotifyPropertyChanged)Properties).PropertyChanged += OnPropertiesPropertyChanged;
            _tableDataProvider.ActiveRowColumnValueChanged += OnActiveRowColumnValueChanged;
        }

        public override bool IsTableElement
        {
            get { return true; }
        }

        protected override void InitializeEvents()
        {
            TextBox.IsHitTestVisible = false;
            TextBox.IsEnabled = false;
            TextBox.DataContext = Properties;
        }

        protected override void InitializeShapeProperties()
        {
            base.InitializeShapeProperties();
            var prop = Properties as ElteTixBaseProperties;
            if (prop != null)
                prop.SetupShapeBindings(_dataSource);
            DoShowFieldCodes();
        }

        public override bool IsShowFieldCodes
        {
            get { return base.IsShowFieldCodes; }
            set
            {
                base.IsShowFieldCodes = value;
                DoShowFieldCodes();
            }
        }

        public override void SetTableRow(int row)
        {
            base.SetTableRow(row);
            _dataSource.PrintRow = row;
            DoShowFieldCodes();
        }

        private void OnPropertiesPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (_dataSource == null)
                return;

            if (e.PropertyName.StartsWith(LandeVio.UI.Designer.PropertyPathConstants.ColumnPropertyPrefix))
            {
                _dataSource.ChangeColumnForReference(e.PropertyName);
            }
            DoShowFieldCodes();
        }

        private void OnActiveRowColumnValueChanged(object sender, LandeVio.UI.Core.ActiveRowColumnValueChangedEventArgs e)
        {
            DoShowFieldCodes();
        }

        protected override void DoShowFieldCodes()
        {
            if (TextBox == null || _dataSource == null)
                return;

            var codes = (IsShowFieldCodes ? DrawCodes.ShowFieldCode : DrawCodes.None) | DrawCodes.ForceUpperCase;
            if (IsPrinting)
                codes |= DrawCodes.Print;
            var rawText = _dataSource.GetText(codes & ~DrawCodes.FieldCodes);
            var text = _dataSource.GetText(codes);
            var maxLength = GetMaxLength();
            TextBox.Text = text.Length > maxLength ? text.Substring(0, maxLength) : text;
            IsError = rawText.Length > maxLength || HasInvalidCharacters(rawText);
        }

        protected override void Dispose(bool disposing)
        {
            ((INotifyPropertyChanged)Properties).PropertyChanged -= OnPropertiesPropertyChanged;
            _tableDataProvider.ActiveRowColumnValueChanged -= OnActiveRowColumnValueChanged;
            _dataSource.Dispose();
            base.Dispose(disposing);
        }
    }
}
