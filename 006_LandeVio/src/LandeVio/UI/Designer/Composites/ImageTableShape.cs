/*
 * Shows an image whose source text comes from the active table row, or a text overlay when no
 * image can be shown. The constructor wires the table data provider into a TableDataSource and
 * subscribes to both property changes and active-row changes. Every such event, a field-code
 * toggle or a print-row change funnels into RebuildTableString, which fetches the text, passes it
 * to LoadImage and then picks one of three display states. Dispose detaches both subscriptions and
 * disposes the data source.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using LandeVio.UI.Core;
using LandeVio.UI.DataSource;
using LandeVio.UI.Designer.Properties;
using LandeVio.UI.Extensions;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Table;

namespace LandeVio.UI.Designer.Composites
{
    public sealed class ImageTableShape : ImageFileShape
    {
        #region data members

        /// <summary>
        /// Obtained from the factory for the parent view and shared with _tableDataSource, so row
        /// changes on it drive RebuildTableString.
        /// </summary>
        private readonly ITableDataProvider _tableDataProvider;
        private readonly TableDataSource _tableDataSource;
        /// <summary>
        /// Last text produced by the data source, kept so RebuildTableString can compare it and
        /// show it in the overlay.
        /// </summary>
        private string _tableText;
        /// <summary>
        /// Overlay text shown instead of the image; it is only placed on screen once
        /// FinishCreatingShape finds a Grid as content.
        /// </summary>
        private readonly TextBlock _infoText = new TextBlock();

        #endregion

        #region constructors

        /// <summary>
        /// Both handlers are attached before InitializeComponent, so property changes made during
        /// initialization already trigger a rebuild.
        /// </summary>
        public ImageTableShape(Point origin, IDesignerContext context, DesignerView parent, ITableDataFactory tableDataFactory) : base(origin, context)
        {
            _tableDataProvider = tableDataFactory.GetDefaultTableDataProvider(parent);
            _tableDataSource = new TableDataSource(_tableDataProvider);
            Properties.PropertyChanged += TextConstantShapePropertyChanged;
            _tableDataProvider.ActiveRowColumnValueChanged += TableDataProviderOnActiveRowColumnValueChanged;
            InitializeComponent(CreateRectangle(), origin, context);
        }

        #endregion

        public override bool IsTableElement
        {
            get { return true; }
        }

        /// <summary>
        /// Every property change rebuilds the displayed text; changes to any property whose name
        /// starts with "Table" first point the data source back to the "TableColumn1" reference.
        /// </summary>
        private void TextConstantShapePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.StartsWith("Table"))
            {
                _tableDataSource.ChangeColumnForReference("TableColumn1");
            }            
            RebuildTableString();
        }

        private void TableDataProviderOnActiveRowColumnValueChanged(object sender, ActiveRowColumnValueChangedEventArgs e)
        {
            RebuildTableString();
        }

        /// <summary>
        /// Editing is switched off because the shown content comes from the table, not from typing;
        /// the overlay is added on top of the existing grid content.
        /// </summary>
        public override void FinishCreatingShape()
        {
            base.FinishCreatingShape();

            RemoveEditable();

            var grid = ContentControl.Content as Grid;
            if (grid != null)
            {
                _infoText.VerticalAlignment = VerticalAlignment.Center;
                _infoText.TextAlignment = TextAlignment.Center;
                grid.Children.Add(_infoText);
            }

            // A zero border keeps the image flush with the shape bounds.
            Properties.LineThickness = 0;
            ((ImageTableProperties)Properties).TableColumn = "TableEntry";
        }

        /// <summary>
        /// Set a specific row for the current shape in the table (e.g.: set during document -> print)
        /// </summary>
        /// <param name="row">row number</param>
        public override void SetTableRow(int row)
        {
            // PrintRow is set before the rebuild so GetText reads the requested row rather than
            // the active one.
            base.SetTableRow(row);
            _tableDataSource.PrintRow = row;
            RebuildTableString();
        }

        /// <summary>
        /// Builds the draw flags first: FieldCodes when field codes are shown, plus Print while
        /// printing.
        /// </summary>
        private void RebuildTableString()
        {            
            var drawCodes = IsShowFieldCodes ? DrawCodes.FieldCodes : DrawCodes.None;
            if (IsPrinting)
                drawCodes = drawCodes.Add(DrawCodes.Print);
            _tableText = _tableDataSource.GetText(drawCodes);

            // The fetched text is used as the image source; the checks below decide between image,
            // raw text, error or nothing.
            LoadImage(_tableText);
            if (Image != null)
            {
                if (Image.Source != null)
                {//A) image loaded
                    _infoText.Visibility = Visibility.Hidden;

                    //very ugly hack to force an update to the visible output image. Changing background or foreground doesn't refresh the output
                    ShaderEffects.Effects effect = Image.Effects;
                    Image.Effects = ShaderEffects.Effects.None;
                    Image.Effects = effect;
                    return;
                }
            }

            // Case B shows the text itself, e.g. the field-code placeholder, or the fixed "no
            // table value" string, so neither is reported as an error.
            if ((IsShowFieldCodes) || (_tableText.Equals(LandeVio.UI.Core.Resources.Strings.General.NoTableFieldCodeValue)))
            {//B) no image loaded, but field codes are set or we displaye a fixed string (so no warning)
                _infoText.Text = _tableText;
                _infoText.Visibility = Visibility.Visible;
            }
            else
            {//C) no image loaded: error code
                // Case C: a non-empty text for which no image loaded shows FileNotFound, while an
                // empty text simply hides the overlay.
                if (!String.IsNullOrEmpty(_tableText))
                {
                    _infoText.Text = LandeVio.UI.Core.Resources.Strings.General.FileNotFound;
                    _infoText.Visibility = Visibility.Visible;
                }
                else
                {
                    _infoText.Visibility = Visibility.Hidden;
                }
            }
        }

        /// <summary>
        /// Runs the base bindings first, then binds the shape properties to the table data source
        /// as well.
        /// </summary>
        protected override void InitializeShapeProperties()
        {
            base.InitializeShapeProperties();

            var shapeProperties = Properties as ShapeBasicProperties;
            if (shapeProperties != null)
                shapeProperties.SetupShapeBindings(_tableDataSource);
        }

        public override bool IsShowFieldCodes
        {
            get
            {
                return base.IsShowFieldCodes;
            }
            set
            {
                // The base value is stored before rebuilding, so RebuildTableString reads the new
                // field-code state.
                base.IsShowFieldCodes = value;
                RebuildTableString();
            }
        }

        /// <summary>
        /// Handlers are removed and the data source disposed before base cleanup, so no provider
        /// event reaches a disposed shape.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            Properties.PropertyChanged -= TextConstantShapePropertyChanged;
            _tableDataProvider.ActiveRowColumnValueChanged -= TableDataProviderOnActiveRowColumnValueChanged;
            _tableDataSource.Dispose();
            base.Dispose(disposing);
        }
    }
}
