/*
 * Builds a FixedDocument of label sheet pages for subclasses. It turns a LabelTemplate's sheet and
 * label measurements into device-independent pixel sizes and positions. The constructor fixes the
 * page size and gives it to the paginator. Subclasses then create a page, place label shapes at
 * the column and row offsets, and pass the page through LayoutPage to get a PageContent. In
 * landscape the label's stored width and height swap roles on the page.
 */
using System;
using System.Linq;
using System.Windows.Documents;
using LandeVio.Core.Label;
using LandeVio.UI.Printing;
using System.Windows;
using System.Windows.Markup;
using LandeVio.UI.Extensions;
using System.Windows.Shapes;
using System.Windows.Media;
using LandeVio.Core.Helpers;

namespace App.Printing
{
    internal abstract class LabelPageBuilder : IDisposable
    {
        protected LabelTemplate Template;
        protected FixedDocument Document;
        protected FixedPage CurrentPage;
        protected Size PageSize;

        private bool disposed = false;

        /// <summary>
        /// Throws ArgumentNullException on a null template. The size is put on the paginator before
        /// any page exists because CreateFixedPage reads its page size from there.
        /// </summary>
        protected LabelPageBuilder(LabelTemplate template)
        {
            if (template == null)
            {
                throw new ArgumentNullException(@"template");
            }

            this.Template = template;

            this.Document = new FixedDocument();
            this.ComputePageSize(this.Template.SheetData, 1);
            this.Document.DocumentPaginator.PageSize = this.PageSize;
        }

        public FixedDocument OutputDocument
        {
            get
            {
                return this.Document;
            }
        }

        protected double GetLabelWidthDip()
        {
            var size = this.Template.SheetData.Orientation == LabelOrientation.Landscape ? this.Template.LabelData.Height : this.Template.LabelData.Width;

            return UoMHelper.UomToDip(size);
        }

        protected double GetLabelHeightDip()
        {
            var size = this.Template.SheetData.Orientation == LabelOrientation.Landscape ? this.Template.LabelData.Width : this.Template.LabelData.Height;

            return UoMHelper.UomToDip(size);
        }

        /// <summary>
        /// Multiplies only the width by widthFactor, so a factor of 2 on a 100 by 150 unit sheet
        /// gives a 200 by 150 unit page before conversion. Item1 is taken as width and Item2 as
        /// height. Only PageSize changes here; the paginator keeps the size set in the constructor
        /// unless a caller copies it again.
        /// </summary>
        protected void ComputePageSize(LabelSheet sheet, double widthFactor)
        {
            var paperSize = sheet.GetPaperSizeMetrics();

            this.PageSize = new Size(UoMHelper.UomToDip(paperSize.Item1) * widthFactor, UoMHelper.UomToDip(paperSize.Item2));
        }

        /// <summary>
        /// Reads the template passed in rather than Template and applies no width factor, so it
        /// returns the plain sheet width.
        /// </summary>
        protected double GetPageWidthDip(LabelTemplate template)
        {
            var paperSize = template.SheetData.GetPaperSizeMetrics();

            return UoMHelper.UomToDip(paperSize.Item1);
        }

        /// <summary>
        /// Column is zero-based. Columns are split into ColumnGroups groups of ceiling(Columns /
        /// ColumnGroups), and each group boundary before the column swaps one ColumnGap for a
        /// ColumnGroupGap. Example: 5 columns in 2 groups gives 3 per group. Column 4 with width
        /// 50, gap 2, group gap 10 and left margin 5 then sits at 52 * 4 + 1 * 8 + 5 = 221 units.
        /// With one group, or one column per group, only ColumnGap applies.
        /// </summary>
        protected double GetColumnOffset(int column)
        {
            var columnsPerGroup = 0;

            if (this.Template.SheetData.ColumnGroups > 1)
            {
                columnsPerGroup = this.Template.SheetData.Columns / this.Template.SheetData.ColumnGroups;

                if (columnsPerGroup * this.Template.SheetData.ColumnGroups < this.Template.SheetData.Columns)
                {
                    columnsPerGroup += 1;
                }
            }

            // In landscape the label's stored height runs across the page, as in GetLabelWidthDip.
            var width = this.Template.SheetData.Orientation == LabelOrientation.Landscape ? this.Template.LabelData.Height : this.Template.LabelData.Width;
            var offset = (width + this.Template.SheetData.ColumnGap) * column;

            if (this.Template.SheetData.ColumnGroups > 1 && columnsPerGroup > 1)
            {
                var groupIndex = column / columnsPerGroup;
                if (groupIndex > 0)
                {
                    offset += groupIndex * (this.Template.SheetData.ColumnGroupGap - this.Template.SheetData.ColumnGap);
                }
            }

            return UoMHelper.UomToDip(offset + this.Template.SheetData.MarginLeft);
        }

        /// <summary>
        /// Same scheme as GetColumnOffset on the vertical axis, using Rows, RowGroups, RowGap,
        /// RowGroupGap and MarginTop. In landscape the label's stored width sets the row pitch.
        /// </summary>
        protected double GetRowOffset(int row)
        {
            var rowsPerGroup = 0;

            if (this.Template.SheetData.RowGroups > 1)
            {
                rowsPerGroup = this.Template.SheetData.Rows / this.Template.SheetData.RowGroups;

                if (rowsPerGroup * this.Template.SheetData.RowGroups < this.Template.SheetData.Rows)
                {
                    rowsPerGroup += 1;
                }
            }

            var height = this.Template.SheetData.Orientation == LabelOrientation.Landscape ? this.Template.LabelData.Width : this.Template.LabelData.Height;
            var offset = (height + this.Template.SheetData.RowGap) * row;

            if (this.Template.SheetData.RowGroups > 1 && rowsPerGroup > 1)
            {
                var groupIndex = row / rowsPerGroup;
                if (groupIndex > 0)
                {
                    offset += groupIndex * (this.Template.SheetData.RowGroupGap - this.Template.SheetData.RowGap);
                }
            }

            return UoMHelper.UomToDip(offset + this.Template.SheetData.MarginTop);
        }

        /// <summary>
        /// Replaces CurrentPage with a blank page sized from the paginator; the previous page is
        /// not added to the document here.
        /// </summary>
        protected void CreateFixedPage()
        {
            this.CurrentPage = new FixedPage
            {
                Width = this.Document.DocumentPaginator.PageSize.Width,
                Height = this.Document.DocumentPaginator.PageSize.Height,
                // A filled page keeps its whole size, margins included, in the engine's bounds.
                Background = Brushes.White
            };
        }

        /// <summary>
        /// Measures, arranges and forces layout against PageSize before wrapping the page in a
        /// PageContent through IAddChild, so the page is laid out when it is added. The result is
        /// not added to Document; the caller does that.
        /// </summary>
        protected PageContent LayoutPage(FixedPage page)
        {
            PageContent pageContent = new PageContent();

            page.Measure(this.PageSize);
            page.Arrange(new Rect(new Point(), this.PageSize));
            page.UpdateLayout();

            ((IAddChild)pageContent).AddChild(page);

            LandeVio.UI.App.DoEvents();

            return pageContent;
        }

        protected Shape CreateLabelShape()
        {
            var width = this.GetLabelWidthDip();
            var height = this.GetLabelHeightDip();
            var radiusX = UoMHelper.UomToDip(this.Template.LabelData.XRadius);
            var radiusY = UoMHelper.UomToDip(this.Template.LabelData.YRadius);

            Shape shape;

            // Ellipse labels are drawn as ellipses, every other shape as a rectangle; the corner
            // radii apply only to the rectangle.
            if (this.Template.LabelData.Shape != LabelShape.Ellipse)
            {
                var rectangle = new System.Windows.Shapes.Rectangle();

                rectangle.Width = width;
                rectangle.Height = height;
                rectangle.RadiusX = radiusX;
                rectangle.RadiusY = radiusY;
                rectangle.Fill = new SolidColorBrush(Colors.White);
                rectangle.StrokeThickness = 0;

                shape = rectangle;
            }
            else
            {
                var ellipse = new System.Windows.Shapes.Ellipse();

                ellipse.Width = width;
                ellipse.Height = height;
                ellipse.Fill = new SolidColorBrush(Colors.White);
                ellipse.StrokeThickness = 0;

                shape = ellipse;
            }

            return shape;
        }

        public void Dispose()
        {
            this.Dispose(true);

            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The flag is set first, so a second call returns at once. With disposing true, every
        /// page's children are cleared. Then a no-op callback is invoked synchronously at
        /// SystemIdle priority, which returns only after the current dispatcher has run its pending
        /// higher-priority work.
        /// </summary>
        protected void Dispose(bool disposing)
        {
            if (this.disposed)
            {
                return;
            }

            this.disposed = true;

            if (disposing)
            {
                foreach (var page in OutputDocument.Pages.Select(
                    pageContent => pageContent.Child))
                {
                    page.Children.Clear();
                }

                var dispatcher = System.Windows.Threading.Dispatcher.CurrentDispatcher;

                dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.SystemIdle,
                                  new System.Windows.Threading.DispatcherOperationCallback(
                                      arg => null), null);
            }
        }
    }
}
