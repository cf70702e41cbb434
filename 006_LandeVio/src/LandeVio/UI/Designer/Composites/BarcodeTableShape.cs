/*
 * Shows a barcode whose content is read from a table column at the active or printed row. The
 * constructor obtains a table data provider for the parent view and wraps it in a table data
 * source. It listens both to column-reference property changes and to value changes in the
 * provider's active row. Each of these events, a row change, or a change of field-code mode leads
 * to HandleRefresh. HandleRefresh takes the encoded code from the data source and, when the source
 * yields no usable value, substitutes a fixed code string for the current symbology so that a
 * barcode can still be drawn. Dispose detaches both subscriptions and disposes the data source.
 */
using System;
using System.ComponentModel;
using System.Windows;
using Neodynamic.WPF;
using LandeVio.UI.Core;
using LandeVio.UI.Core.Resources;
using LandeVio.UI.DataSource;
using LandeVio.UI.Designer.Properties;
using LandeVio.UI.Modules.Core.Views;
using LandeVio.UI.Table;

namespace LandeVio.UI.Designer.Composites
{
    public sealed class BarcodeTableShape : BarcodeConstantShape
    {
        private readonly ITableDataProvider _tableDataProvider;
        private readonly TableDataSource _tableDataSource;

        public BarcodeTableShape(Point origin, IDesignerContext context, DesignerView parent,
            ITableDataFactory tableDataFactory, string symbologyName)
            : base(origin, context, symbologyName)
        {
            // The provider is tied to the parent view passed in. The data source reads through
            // this same provider, so refreshes triggered by its events see the values it changed.
            _tableDataProvider = tableDataFactory.GetDefaultTableDataProvider(parent);
            _tableDataSource = new TableDataSource(_tableDataProvider);
            Properties.PropertyChanged += ShapePropertiesOnPropertyChanged;
            _tableDataProvider.ActiveRowColumnValueChanged += TableDataProviderOnActiveRowColumnValueChanged;
        }

        public BarcodeTableShape(Point origin, IDesignerContext context, DesignerView parent,
            ITableDataFactory tableDataFactory)
            : this(origin, context, parent, tableDataFactory, "Code128")
        {
        }

        public override bool IsTableElement => true;

        private void ShapePropertiesOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Only properties whose name begins with the column prefix re-point the data source.
            // The full property name is passed along, not just the column part.
            if (e.PropertyName.StartsWith(PropertyPathConstants.ColumnPropertyPrefix))
            {
                _tableDataSource.ChangeColumnForReference(e.PropertyName);
                HandleRefresh();
            }
        }

        private void TableDataProviderOnActiveRowColumnValueChanged(object sender,
            ActiveRowColumnValueChangedEventArgs e)
        {
            HandleRefresh();
        }

        #region Methods

        protected override void InitializeShapeProperties()
        {
            base.InitializeShapeProperties();

            var shapeProperties = Properties as ShapeBasicProperties;
            if (shapeProperties != null)
            {
                shapeProperties.SetupShapeBindings(_tableDataSource);
            }
        }

        public override void SetTableRow(int row)
        {
            // PrintRow is set before the refresh so that HandleRefresh reads the text of the newly
            // selected row.
            base.SetTableRow(row);
            _tableDataSource.PrintRow = row;
            HandleRefresh();
        }

        #endregion

        #region Properties

        public override bool IsShowFieldCodes
        {
            get { return base.IsShowFieldCodes; }
            set
            {
                base.IsShowFieldCodes = value;
                HandleRefresh();
            }
        }

        #endregion

        private void HandleRefresh()
        {
            var drawFlags = IsShowFieldCodes ? DrawCodes.FieldCodes : DrawCodes.None;
            // While printing, DbValue is requested, so the encoded code comes from the database
            // value. The display text combines this flag with the field-code flag.
            var drawFlags2 = IsPrinting ? DrawCodes.DbValue : DrawCodes.None;
            var codeForPrinting = _tableDataSource.GetText(drawFlags2);
            var codeForDisplay = _tableDataSource.GetText(drawFlags | drawFlags2);

            // Reset so that the human-readable text is set only by the branches below and nothing
            // is left over from a previous refresh.
            barcode.Barcode.HumanReadableText = null;


            // Because && binds tighter than ||, this is true when the data source returns the
            // no-field-value text, or when field codes are shown and the code is null or empty.
            // For example, with field codes on, not printing and an empty value, the branch is
            // taken, the code becomes the display text, and for UPCA it is then replaced by the
            // fixed UPCA string.
            if (codeForPrinting.Equals(Strings.General.NoTableFieldCodeValue) ||
                drawFlags.HasFlag(DrawCodes.FieldCodes) && string.IsNullOrEmpty(codeForPrinting))
            {
                // When the code is empty, the display text is used as the code. The switch then
                // overrides it for the symbologies listed.
                if (string.IsNullOrEmpty(codeForPrinting))
                    codeForPrinting = codeForDisplay;

                // Symbologies without a case keep the value from above: either the display text or
                // the no-field-value text.
                switch (barcode.Symbology)
                {
                    case Symbology.UPCA:
                        codeForPrinting = "123456789123";
                        break;
                    case Symbology.UPCA2:
                        codeForPrinting = "123456789123-12";
                        break;
                    case Symbology.UPCA5:
                        codeForPrinting = "123456789123-12345";
                        break;
                    case Symbology.UPCE:
                        codeForPrinting = "123456";
                        break;
                    case Symbology.UPCESupp:
                        codeForPrinting = "123456-12";
                        break;
                    case Symbology.EAN8:
                        codeForPrinting = "1234567812344";
                        break;
                    case Symbology.EAN8Supp:
                        codeForPrinting = "1234567812344-12";
                        break;
                    case Symbology.JAN8:
                        codeForPrinting = "1234567812344";
                        break;
                    case Symbology.GS1_128:
                        codeForPrinting = "1234567812344-12-900";
                        break;
                    case Symbology.HIBC:
                        codeForPrinting = "HIBC:a1234567-678901-9";
                        break;
                    case Symbology.Code128:
                        codeForPrinting = "Code128!";
                        break;
                    case Symbology.PDF417:
                    case Symbology.MicroPDF417:
                        codeForPrinting = "Lorem ipsum dolor sit amet";
                        break;
                    case Symbology.CodabarText:
                        codeForPrinting = "Codabar text!";
                        break;
                    case Symbology.ITF14:
                        codeForPrinting = "1234567890123-9";
                        break;
                    case Symbology.AztecRune:
                        codeForPrinting = "AZTEC Rune";
                        break;
                    case Symbology.SwissPostParcel:
                        codeForPrinting = "131000314715673588";
                        break;
                    case Symbology.UPCA5Alt:
                        codeForPrinting = "123456789123-12345";
                        break;
                    case Symbology.Code32:
                        codeForPrinting = "123456789";
                        break;
                    case Symbology.PZN:
                        codeForPrinting = "PZN4552188145322";
                        break;
                    case Symbology.UPCA5Compact:
                        codeForPrinting = "123456789123-12345";
                        break;
                    case Symbology.RM4SCC:
                        codeForPrinting = "DT19 8RQ";
                        break;
                    case Symbology.Code11:
                        codeForPrinting = "1234567890- 12345";
                        break;
                    case Symbology.Code2of5:
                        codeForPrinting = "2 of 5 random text!";
                        break;
                    case Symbology.GS1DataBarOmni:
                        codeForPrinting = "(01)12345678901231";
                        break;
                    case Symbology.GS1DataBarTruncated:
                        codeForPrinting = "(01)12345678901231";
                        break;
                    case Symbology.KIX:
                        codeForPrinting = "DT19 8RQ";
                        break;
                }

                // Inside the fallback branch, the display text is shown even when field codes are
                // off.
                barcode.Barcode.HumanReadableText = codeForDisplay;
            }
            // Outside the fallback branch, human-readable text is set only in field-code mode.
            if (IsShowFieldCodes)
                barcode.Barcode.HumanReadableText = codeForDisplay;
            // Assigned last, after any substitution by the symbology switch.
            barcode.Barcode.Code = codeForPrinting;
        }

        #region IDisposable

        protected override void Dispose(bool disposing)
        {
            // Both handlers are removed before the data source is disposed, so a late event cannot
            // trigger a refresh through a disposed source.
            Properties.PropertyChanged -= ShapePropertiesOnPropertyChanged;
            _tableDataProvider.ActiveRowColumnValueChanged -= TableDataProviderOnActiveRowColumnValueChanged;

            _tableDataSource.Dispose();
            base.Dispose(disposing);
        }
        #endregion
    }
}
