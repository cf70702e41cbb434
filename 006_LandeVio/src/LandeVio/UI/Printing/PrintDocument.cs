using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using LandeVio.Core.Helpers;
using LandeVio.Core.Label;
using LandeVio.UI.Designer;
using LandeVio.UI.Extensions;
using LandeVio.UI.Modules.Core.Views;
using Microsoft.Practices.Unity;

namespace LandeVio.UI.Printing
{
    using global::App.Printing;

    /// <summary>
    /// Renders the labels of a print job onto sheet pages. Each PrintPage call fills the positions
    /// of one sheet (after the skipped positions on the first sheet) with rendered labels, each
    /// table row repeated for its copies; EndPage lays the page out, adds it to the document and
    /// hands its visual to the page action (the print engine). Labels printed on both faces put
    /// the back side on the right half of a double-width page; a double-sided design printed
    /// duplex puts it on the next page, the sheet's back.
    /// </summary>
    internal sealed class PrintDocument : LabelPageBuilder, IPrintDocument
    {
        private const double PrintDpi = 300d;
        private const double PreviewDpi = 150d;

        private readonly PrintTemplateContext context;
        private readonly Action<Visual> pageAction;
        private readonly bool isPreview;
        private readonly PrintTemplateData defaultTemplate;
        private readonly bool doubleSided;

        private int position;
        private int copiesPlaced;
        private bool firstPage = true;
        private bool labelsAvailable;
        private FixedPage backPage;
        private LabelPrintData printData;

        public PrintDocument(PrintTemplateContext context, IUnityContainer container, Action<Visual> pageAction, bool isPreview)
            : base(context.Templates.Values.First().DesignerView.ViewModel.LabelTemplate)
        {
            this.context = context;
            this.pageAction = pageAction;
            this.isPreview = isPreview;
            this.defaultTemplate = context.Templates.Values.First();

            this.doubleSided = context.XmtDoubleSided
                || this.defaultTemplate.DesignerView.DoubleSidedLabelType.LabelType == LabelType.Continuous;

            if (this.doubleSided)
            {
                // Front and back share one page, the back on the right half.
                this.ComputePageSize(this.Template.SheetData, 2);
                this.Document.DocumentPaginator.PageSize = this.PageSize;
            }
        }

        /// <summary>
        /// The rendered pages, for the preview and for archiving print-later jobs as XPS.
        /// </summary>
        public FixedDocument DocumentPaginator
        {
            get { return this.Document; }
        }

        /// <summary>
        /// True while the current page still has free positions.
        /// </summary>
        public bool LabelsAvailable
        {
            get { return this.labelsAvailable; }
        }

        public void BeginPrinting(LabelPrintData data)
        {
            data.Current = 0;
            this.copiesPlaced = 0;
            this.labelsAvailable = true;
            this.printData = data;
            this.SetPrinting(true);
        }

        public bool PrintPage(LabelPrintData data)
        {
            var perSheet = Math.Max(this.Template.LabelsPerSheet, 1);

            if (this.CurrentPage == null)
            {
                // A double-sided design printed duplex has its backs on a page of their own.
                if (!this.doubleSided && data.Flags.Has(PrintDataFlags.DuplexPrinting) && this.defaultTemplate.DesignerView.DoubleSidedLabelType.LabelType == LabelType.DoubleSided)
                {
                    this.CreateFixedPage();
                    this.backPage = this.CurrentPage;
                }

                this.CreateFixedPage();
                this.position = this.firstPage ? LabelLayout.FirstPosition(data.SkipCount, data.MaxSkip, perSheet) : 0;
                data.PrintCutOperation = PrintCutOperation.Ignore;
            }

            var units = LabelLayout.UnitCount(data, perSheet);
            while (this.position < perSheet && data.Current < units && !this.context.AbortJob)
            {
                var copies = this.CopiesOf(data, data.Current);
                if (this.copiesPlaced >= copies)
                {
                    data.Current++;
                    this.copiesPlaced = 0;
                    continue;
                }

                this.PlaceLabel(data, this.position);
                this.position++;
                this.copiesPlaced++;
                data.PrintedLabelCount++;
            }

            // Rows whose copies are done, and rows of no copies after them, are passed before
            // asking for more, so no page is begun for rows that print nothing.
            while (data.Current < units && this.copiesPlaced >= this.CopiesOf(data, data.Current))
            {
                data.Current++;
                this.copiesPlaced = 0;
            }

            var more = data.Current < units && !this.context.AbortJob;
            this.labelsAvailable = this.position < perSheet;
            data.MorePages = LabelLayout.MorePages(data, more);

            return more;
        }

        public void EndPage()
        {
            if (this.CurrentPage == null)
            {
                return;
            }

            var page = this.CurrentPage;
            this.Document.Pages.Add(this.LayoutPage(page));
            this.CurrentPage = null;
            this.firstPage = false;
            this.position = 0;
            this.labelsAvailable = false;

            var back = this.backPage;
            this.backPage = null;
            if (back == null || this.context.AbortJob)
            {
                this.pageAction(page);
                return;
            }

            // The sheet's back page follows its front, so the front always has more to come.
            this.Document.Pages.Add(this.LayoutPage(back));
            var more = this.printData.MorePages;
            this.printData.MorePages = true;
            this.pageAction(page);
            this.printData.MorePages = more;
            this.pageAction(back);
        }

        public void EndPrinting()
        {
            this.SetPrinting(false);
        }

        private int CopiesOf(LabelPrintData data, int unit)
        {
            if (!data.Flags.Has(PrintDataFlags.Table))
            {
                return data.Flags.Has(PrintDataFlags.AutomationCopies) ? Math.Max(data.NumberEach, 1) : 1;
            }

            if (!data.Flags.Has(PrintDataFlags.UseCopiesColumn) || data.Table == null || string.IsNullOrEmpty(data.Table.CountColumnAddress))
            {
                return Math.Max(data.NumberEach, 1);
            }

            int copies;
            var value = data.Table.GetRowValueForColumnAddress(data.Rows[unit], data.Table.CountColumnAddress);
            // A copies cell that does not hold a number prints the row once.
            return int.TryParse(value, out copies) ? Math.Max(copies, 0) : 1;
        }

        private void PlaceLabel(LabelPrintData data, int labelPosition)
        {
            var isTable = data.Flags.Has(PrintDataFlags.Table) && data.Rows.Length > 0;
            var row = isTable ? data.Rows[data.Current] : data.Current;
            var template = isTable ? this.GetTemplateForRow(data, row) : this.defaultTemplate;

            // Copies of one automation sequence step carry the same value: sequences advance after
            // the last copy.
            var lastCopy = !data.Flags.Has(PrintDataFlags.AutomationCopies) || this.copiesPlaced + 1 >= this.CopiesOf(data, data.Current);

            var cell = LabelLayout.Cell(labelPosition, this.Template.SheetData.Columns);
            var left = this.GetColumnOffset(cell.Item2);
            var top = this.GetRowOffset(cell.Item1);
            // A back drawn from the front's own design shows the front's numbers: they advance
            // after the back.
            var backside = template.BacksideTemplateData != null ? template.BacksideTemplateData.DesignerView : template.DesignerView;
            this.AddLabel(template.DesignerView, isTable, row, left, top, lastCopy, !(this.doubleSided || this.backPage != null) || backside != template.DesignerView);
            if (isTable && data.Flags.Has(PrintDataFlags.XmtElementsColumn))
            {
                this.AddXmtTexts(data, row, false, left, top);
            }

            if (this.doubleSided || this.backPage != null)
            {
                // The back is mirrored across the sheet so it lands behind its front when the
                // sheet is turned over, whatever the margins: on the right half of the page, or on
                // the back page, there turned when the design asks.
                var pageWidth = this.GetPageWidthDip(this.Template);
                var backLeft = (this.backPage != null ? 0 : pageWidth) + pageWidth - left - this.GetLabelWidthDip();
                var front = this.CurrentPage;
                this.CurrentPage = this.backPage ?? front;
                this.AddLabel(backside, isTable, row, backLeft, top, lastCopy, true);
                if (this.backPage != null && template.DesignerView.DoubleSidedLabelType.RotateDuplexPrint == ReverseSide.Rotated)
                {
                    this.backPage.Children[this.backPage.Children.Count - 1].RenderTransform = new RotateTransform(180, this.GetLabelWidthDip() / 2, this.GetLabelHeightDip() / 2);
                }

                if (isTable && data.Flags.Has(PrintDataFlags.XmtDoubleSided))
                {
                    this.AddXmtTexts(data, row, true, backLeft, top);
                }

                this.CurrentPage = front;
            }

            if (isTable && data.Table.CutRows != null && data.Table.CutRows.Contains(row))
            {
                data.PrintCutOperation = PrintCutOperation.Cut;
            }
        }

        private void AddLabel(DesignerView view, bool isTable, int row, double left, double top, bool lastCopy, bool advance)
        {
            var elements = view.AllElements().ToList();
            if (isTable)
            {
                foreach (var element in elements)
                {
                    element.Shape.SetTableRow(row);
                }
            }

            var background = this.CreateLabelShape();
            FixedPage.SetLeft(background, left);
            FixedPage.SetTop(background, top);
            this.CurrentPage.Children.Add(background);

            var image = new Image
            {
                Source = this.Render(view),
                Width = this.GetLabelWidthDip(),
                Height = this.GetLabelHeightDip(),
                Stretch = Stretch.Fill,
            };
            FixedPage.SetLeft(image, left);
            FixedPage.SetTop(image, top);
            this.CurrentPage.Children.Add(image);

            // Serial numbers advance per printed label, sequences after a label's last copy; a
            // preview leaves them as they are.
            if (!this.isPreview && advance)
            {
                foreach (var element in elements.Where(e => e.Shape.IsIncremental || (e.Shape.IsSequence && lastCopy)))
                {
                    element.Shape.Increment();
                }
            }
        }

        private BitmapSource Render(DesignerView view)
        {
            return view.DrawPrintSurface(surface => this.Render(surface));
        }

        private BitmapSource Render(FrameworkElement surface)
        {
            surface.UpdateLayout();
            LandeVio.UI.App.DoEvents();

            // Drawn through a brush so the label's position inside the designer does not shift it;
            // the brush shows the label's area of the surface only, so elements reaching past the
            // label are clipped. A landscape label is turned into its place.
            var labelWidth = this.GetLabelWidthDip();
            var labelHeight = this.GetLabelHeightDip();
            var design = this.DesignBounds();
            var drawing = new DrawingVisual();
            using (var drawingContext = drawing.RenderOpen())
            {
                drawingContext.PushTransform(this.LabelTurn());
                drawingContext.DrawRectangle(new VisualBrush(surface) { Viewbox = design, ViewboxUnits = BrushMappingMode.Absolute }, null, design);
            }

            var dpi = this.isPreview ? PreviewDpi : PrintDpi;
            var width = Math.Max(1, (int)Math.Ceiling(labelWidth / 96d * dpi));
            var height = Math.Max(1, (int)Math.Ceiling(labelHeight / 96d * dpi));
            var bitmap = new RenderTargetBitmap(width, height, dpi, dpi, PixelFormats.Pbgra32);
            bitmap.Render(drawing);
            bitmap.Freeze();

            return bitmap;
        }

        /// <summary>
        /// The label as designed, width by height, from its top left corner.
        /// </summary>
        private Rect DesignBounds()
        {
            return new Rect(0, 0, UoMHelper.UomToDip(this.Template.LabelData.Width), UoMHelper.UomToDip(this.Template.LabelData.Height));
        }

        /// <summary>
        /// On a landscape sheet the label's height runs across the page: the design is turned a
        /// quarter clockwise into its place.
        /// </summary>
        private Transform LabelTurn()
        {
            return this.Template.SheetData.Orientation == LabelOrientation.Landscape ? new MatrixTransform(0, 1, -1, 0, this.GetLabelWidthDip(), 0) : Transform.Identity;
        }

        /// <summary>
        /// An XMT standard marker's label carries the row's texts: on the front its element columns
        /// (the first ones of the row, as many as the element count column says), on the back its
        /// reverse-side columns (their number in the reverse-side element count column, the column
        /// they start at in the reverse-side data start column), one line each,
        /// in the font of the row's font family (with BOLD and Underline) and size (points) columns.
        /// </summary>
        private void AddXmtTexts(LabelPrintData data, int row, bool reverseSide, double left, double top)
        {
            var table = data.Table;
            int start = 0, count;
            if (reverseSide)
            {
                int.TryParse(table.GetRowValueForColumnAddress(row, table.XmtReverseSideDataColumnAddress), out start);
                int.TryParse(table.GetRowValueForColumnAddress(row, table.XmtReverseSideElementCountColumnAddress), out count);
            }
            else
            {
                int.TryParse(table.GetRowValueForColumnAddress(row, table.XmtElementCountColumnAddress), out count);
            }

            if (count <= 0)
            {
                return;
            }

            var lines = Enumerable.Range(start, count).Select(column => table.GetRowValueForColumn(row, column));
            var text = new TextBlock
            {
                Text = string.Join(Environment.NewLine, lines),
                TextAlignment = TextAlignment.Center,
                HorizontalAlignment = HorizontalAlignment.Center,
                VerticalAlignment = VerticalAlignment.Center,
            };

            var font = data.Flags.Has(PrintDataFlags.XmtFontFamilyColumn) ? table.GetRowValueForColumnAddress(row, table.XmtFontFamilyColumnAddress).Split('|') : new string[0];
            if (font.Length > 0 && !string.IsNullOrEmpty(font[0]))
            {
                text.FontFamily = new FontFamily(font[0]);
                text.FontWeight = font.Contains("BOLD") ? FontWeights.Bold : FontWeights.Normal;
                text.TextDecorations = font.Contains("Underline") ? TextDecorations.Underline : null;
            }

            int points;
            if (data.Flags.Has(PrintDataFlags.XmtFontSizeColumn) && int.TryParse(table.GetRowValueForColumnAddress(row, table.XmtFontSizeColumnAddress), out points) && points > 0)
            {
                text.FontSize = points * 96d / 72d;
            }

            var design = this.DesignBounds();
            var label = new Grid { Width = design.Width, Height = design.Height, ClipToBounds = true, RenderTransform = this.LabelTurn() };
            label.Children.Add(text);
            FixedPage.SetLeft(label, left);
            FixedPage.SetTop(label, top);
            this.CurrentPage.Children.Add(label);
        }

        /// <summary>
        /// With several templates, the table's template column names the design of each row; an
        /// XMT table names it in its product column: the marker a standard product's label carries
        /// as its identifier, or the name of a user design. Rows without a known design use the
        /// first template.
        /// </summary>
        private PrintTemplateData GetTemplateForRow(LabelPrintData data, int row)
        {
            var table = this.context.TableViewModel;
            if (this.context.Templates.Count == 1 || table == null)
            {
                return this.defaultTemplate;
            }

            string name;
            Func<DesignerView, string> nameOf;
            if (!string.IsNullOrEmpty(table.TemplateColumnAddress))
            {
                name = Path.GetFileNameWithoutExtension(data.Table.GetRowValueForColumnAddress(row, table.TemplateColumnAddress));
                nameOf = view => Path.GetFileNameWithoutExtension(view.DesignTemplatePath);
            }
            else if (!string.IsNullOrEmpty(table.XmtTemplateColumnAddress))
            {
                name = data.Table.GetRowValueForColumnAddress(row, table.XmtTemplateColumnAddress).Trim();
                nameOf = view => view.Identifier;
            }
            else if (!string.IsNullOrEmpty(table.XmtDesignColumnAddress))
            {
                name = data.Table.GetRowValueForColumnAddress(row, table.XmtDesignColumnAddress).Trim();
                nameOf = view => view.DesignName;
            }
            else
            {
                return this.defaultTemplate;
            }

            if (string.IsNullOrEmpty(name))
            {
                return this.defaultTemplate;
            }

            var match = this.context.Templates.Values.FirstOrDefault(t => !t.IsElteTix && string.Equals(nameOf(t.DesignerView), name, StringComparison.OrdinalIgnoreCase));

            return match ?? this.defaultTemplate;
        }

        private void SetPrinting(bool printing)
        {
            var views = new List<DesignerView>();
            foreach (var template in this.context.Templates.Values.Where(t => !t.IsElteTix))
            {
                views.Add(template.DesignerView);
                if (template.BacksideTemplateData != null && !template.BacksideTemplateData.IsElteTix)
                {
                    views.Add(template.BacksideTemplateData.DesignerView);
                }
            }

            foreach (var element in views.Distinct().SelectMany(v => v.AllElements()))
            {
                element.Shape.IsPrinting = printing;
            }
        }
    }

    /// <summary>
    /// Sheet arithmetic of the label pages: where the first label goes, which cell a position
    /// is, and how many labels (or table rows) a set holds.
    /// </summary>
    internal static class LabelLayout
    {
        /// <summary>
        /// Skipped positions apply to the first sheet only and never exceed MaxSkip nor leave the
        /// sheet without a free position.
        /// </summary>
        public static int FirstPosition(int skipCount, int maxSkip, int labelsPerSheet)
        {
            var skip = Math.Min(Math.Max(skipCount, 0), Math.Max(maxSkip, 0));
            return Math.Min(skip, Math.Max(labelsPerSheet - 1, 0));
        }

        /// <summary>
        /// Positions fill each row left to right, rows top to bottom: (row, column).
        /// </summary>
        public static Tuple<int, int> Cell(int position, int columns)
        {
            columns = Math.Max(columns, 1);
            return Tuple.Create(position / columns, position % columns);
        }

        /// <summary>
        /// Number of units in one set: table rows, or labels for direct printing (sheets times
        /// labels per sheet less the skipped positions when whole sheets are asked for).
        /// </summary>
        public static int UnitCount(LabelPrintData data, int labelsPerSheet)
        {
            if (data.Flags.Has(PrintDataFlags.Table))
            {
                return data.Rows.Length;
            }

            if (data.Flags.Has(PrintDataFlags.Labels))
            {
                return Math.Max(data.Labels, 1);
            }

            return Math.Max(data.Labels * labelsPerSheet - data.SkipCount, 1);
        }

        /// <summary>
        /// Whether a page follows: units left in this set, or another set. A static template
        /// prints one page per set (the printer repeats it), so that page is the set's last.
        /// </summary>
        public static bool MorePages(LabelPrintData data, bool unitsLeft)
        {
            return (unitsLeft && !data.Flags.Has(PrintDataFlags.StaticTemplate)) || data.CurrentSet < data.Sets - 1;
        }
    }
}
